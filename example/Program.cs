using System;
using System.Collections.Generic;
using UnityEngine;

// Plays the engine's part for the main menu. Each line of input clicks the object of that name or
// path, or presses Escape; then the frames that follow are played and what the screen shows is
// printed: the windows on screen, the curtain's alpha, the model's turn, and each text and sprite
// that changed.
MenuScene scene = new MenuScene();
MenuManager menu = scene.menu;
GameObject[] windows = { menu.shopWindow, menu.acceptWindow, menu.beginWindow, menu.completeWindow, menu.friendsHeplWindow };
Dictionary<Component, string> shown = new Dictionary<Component, string>();
for (string line = ""; line != null && !Engine.hasQuit; line = Console.ReadLine())
{
    if (line == "Escape")
    {
        Engine.PressKey(KeyCode.Escape);
    }
    else if (line != "" && !scene.Click(line))
    {
        Console.WriteLine("Nothing here is named " + line);
        continue;
    }
    scene.Play(60);
    Console.Write("On screen:");
    foreach (GameObject window in Array.FindAll(windows, w => w.transform.localPosition.x > -100f))
    {
        Console.Write(" " + window.name);
    }
    Console.WriteLine("; curtain alpha " + menu.curtain.color.a + "; model turned " + menu.modelInBeginWindow.transform.localEulerAngles.y);
    foreach (tk2dTextMesh mesh in GameObject.FindObjectsOfType<tk2dTextMesh>())
    {
        Show(mesh, mesh.text);
    }
    foreach (tk2dBaseSprite sprite in GameObject.FindObjectsOfType<tk2dBaseSprite>())
    {
        Show(sprite, sprite.spriteName);
    }
}

void Show(Component part, string now)
{
    if (now != null && (!shown.TryGetValue(part, out string before) || before != now))
    {
        Console.WriteLine("  " + (part.transform.parent == null ? "" : part.transform.parent.name + "/") + part.name + ": " + now);
    }
    shown[part] = now;
}
