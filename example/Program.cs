// The console host: builds the scene, then turns each typed line into a click, an event or a wait.
using System;

Scene scene = new Scene();
string line;
while ((line = Console.ReadLine()) != null) {
    try {
        scene.send(line);
    } catch (Exception e) {
        // Invoke wraps an exception thrown by game code, so print the inner one.
        Console.WriteLine((e.InnerException ?? e).Message);
    }
}
