// Starts the game as its host does: the scenes are registered, the main menu loads, and the
// engine stand-in's console takes the player's commands from standard input.
using System;
using UnityEngine;

Scenes.Register();
Engine.Load(0);
Engine.Play(Console.In);
