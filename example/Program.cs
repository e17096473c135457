using System;
using UnityEngine;

// The start: the scenes are registered as a built player's scene list, MainMenu loads, and the host
// plays the commands read from standard input.
Scenes.Register();
Console.Write(Host.Exec("load MainMenu"));
Host.Run(Console.In);
