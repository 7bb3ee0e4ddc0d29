// The console start: builds the scene, then reads one command a line from standard input.
using System;

var scene = new GameScene();
Console.WriteLine(scene.Screen());
string line;
while ((line = Console.ReadLine()) != null)
{
    if (line.Trim().Length == 0) continue;
    Console.WriteLine("> " + line.Trim());
    Console.WriteLine(scene.Do(line));
}
