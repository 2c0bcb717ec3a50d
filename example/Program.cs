// Starts the game: builds the scene as scene 0, then plays it from the commands typed, one a line.
using System;
using UnityEngine;

Host.Start();
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
    Host.Do(line);
