// The host's part: builds the game's scenes on the engine stand-in and runs the game with the
// commands read from standard input, one a line (see README.md). `-- demo` starts the explosion demo.
using System;
using UnityEngine;

Scenes.Register();
Host.Start(args.Length > 0 && args[0] == "demo" ? 2 : 0);
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
	Host.Run(line);
