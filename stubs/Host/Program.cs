// Stand-in for the phone's start: runs the app and reads the user's commands from standard input.
using Host;
using System;
using System.IO;

var folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
var phone = new Phone(Path.Combine(folder, "CALNEVIO", "properties.xml"));
Console.Write(phone.Start());
string command;
while ((command = Console.ReadLine()) != null)
    Console.Write(phone.Run(command));
