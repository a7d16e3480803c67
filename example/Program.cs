// The start: loads the start menu and plays the game from typed commands (see README.md).
using System;
using UnityEngine;

Game.Begin("playerprefs.txt");
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    try { Game.Command(line); }
    catch (Exception e) { Console.WriteLine("? " + e.Message); }
}
