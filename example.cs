/*
 * Runs the movement scripts as a console demo: a camera follows a bullet while a billboard and a
 * shell share the scene, and 0.1-second frames go by until the shell's landing callback fires,
 * with each frame printed.
 */
#:project src/Movement.csproj
using Movement;
using UnityEngine;

// Does the engine's part: builds a scene with the four scripts and runs its frames.
var camera = new GameObject();
Camera.main = camera.AddComponent<Camera>();
camera.transform.position = new Vector3(0, 5, -10);
camera.transform.LookAt(new Vector3(0, 0, 0));
var bullet = new GameObject();
bullet.AddComponent<BulletMover>().speed = 2;
bullet.transform.LookAt(new Vector3(1, 0, 1));
camera.AddComponent<CameraMovement>().SetTarget(bullet.transform);
camera.SendMessage("OnValidate");
var billboard = new GameObject();
billboard.AddComponent<Billboard>();
var shell = new GameObject();
var landed = false;
shell.AddComponent<ArcingMovement>().Launch(new Vector3(0, 0, 0), Quaternion.LookRotation(new Vector3(1, 0, 0)),
    new Vector3(10, 0, 0), () =>
    {
        landed = true;
        Console.WriteLine("The shell landed.");
    });
// The loop ends only through the callback, which sets the captured flag during some frame.
while (!landed)
{
    PlayerLoop.Run(0.1f, camera, bullet, billboard, shell);
    Console.WriteLine($"camera {camera.transform.position} bullet {bullet.transform.position} "
        + $"billboard {billboard.transform.forward} shell {shell.transform.position}");
}
