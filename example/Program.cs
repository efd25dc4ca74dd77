// Builds the opening scene on the engine stand-in and plays it, doing the engine's part.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Adds a new object that holds one component. A tag left out stays null.
T Add<T>(string name, string tag = null) where T : Component, new() => new GameObject(name) { tag = tag }.AddComponent<T>();
// Each frame lasts 0.0625 seconds, so Frames(100) plays 6.25 seconds.
void Frames(int count) { for(int i = 0; i < count; i++) Engine.Frame(0.0625f); }

Add<Camera>("Camera", "MainCamera");
var dialog = Add<Dialog>("Dialog", "Dialog");
dialog.text = dialog.gameObject.AddComponent<Text>();
dialog.animator = dialog.gameObject.AddComponent<Animator>();
var bar = Add<Scrollbar>("Progress bar", "WorldProgressBar");
bar.gameObject.AddComponent<ProgressBar>();
var player = Add<Collider>("Player", "Player");
var hands = player.gameObject.AddComponent<PickObject>();
Add<GameManager>("Game manager");
var ship = Add<Spaceship>("Spaceship");
// Each name gets a slot on the ship and a part 10 apart on x at z 20. The slot is added first, so
// Engine lands at (10, 0, 20) and Reactor at (50, 0, 20).
var parts = Array.ConvertAll(new[] { "Engine", "Wing", "Cockpit", "Fin", "Reactor" }, name => {
    ship.piecePositions.Add(new Spaceship.PiecePosition { identifier = name, position = new GameObject(name + " slot").transform });
    var part = Add<SpaceshipObject>(name);
    part.spaceshipPart = new SpaceshipPart { name = name };
    part.transform.position = new Vector3(10 * ship.piecePositions.Count, 0, 20);
    return part.gameObject.AddComponent<Collider>();
});

Frames(100);
Console.WriteLine("Dialog: " + dialog.text.text);
foreach(var part in parts) {
    player.transform.position = part.transform.position;
    // Nothing here raises triggers, so the script sends OnTriggerEnter itself, which puts the part
    // in reach for the Pick on the next frame.
    player.SendMessage("OnTriggerEnter", part);
    Input.Press("Pick");
    Frames(1);
    player.transform.position = ship.transform.position;
    Input.Press("Action");
    // With Action held, the ship gets one stay message per frame until the player no longer holds
    // the part.
    while(hands.pickedObject) {
        ship.SendMessage("OnTriggerStay", player);
        Frames(1);
    }
    player.SendMessage("OnTriggerExit", part);
    Console.WriteLine($"{part.gameObject.name} fitted, progress {bar.size:0.00}");
}
Console.WriteLine("Scene loaded: " + SceneManager.loadedScene);
