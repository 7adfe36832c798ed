using Movement;
using UnityEngine;
using Xunit;

// One class, as the stand-in's Time and Camera.main are static.
public class MovementTests
{
    [Fact]
    public void ShellFollowsTheArcAndCallsBackWhenThePathIsCovered()
    {
        var landings = 0;
        var east = Quaternion.LookRotation(new Vector3(1, 0, 0));
        var arc = new GameObject().AddComponent<ArcingMovement>();
        // No distance: called back inside Launch.
        arc.Launch(new Vector3(0, -2, 0), east, new Vector3(0, 0, 0), () => landings++);
        Assert.Equal(1, landings);
        // The first step, 5 of 10, is taken at once with this frame's deltaTime.
        PlayerLoop.Run(0.625f);
        arc.Launch(new Vector3(0, 1, 0), east, new Vector3(10, 3, 0), () => landings++);
        // Halfway in x, the shell is 3.5 above the straight line from (0,1,0) to (10,3,0), whose
        // midpoint is (5,2,0).
        Assert.Equal("(5.00, 5.50, 0.00)", arc.transform.position.ToString());
        PlayerLoop.Run(0.625f, arc.gameObject);
        // No callback follows the second frame; it comes during the third, with the shell at the
        // end point.
        Assert.Equal(1, landings);
        PlayerLoop.Run(0.625f, arc.gameObject);
        Assert.Equal("(10.00, 3.00, 0.00)", arc.transform.position.ToString());
        Assert.Equal(2, landings);
    }

    [Fact]
    public void BulletMovesSpeedUnitsASecondAlongItsForward()
    {
        var bullet = new GameObject();
        bullet.AddComponent<BulletMover>().speed = 4;
        bullet.transform.LookAt(new Vector3(3, 0, 4));
        PlayerLoop.Run(0.5f, bullet);
        // The forward is (3,0,4) scaled by 1/5, so 4 × 0.5 = 2 units gives (1.2,0,1.6).
        Assert.Equal("(1.20, 0.00, 1.60)", bullet.transform.position.ToString());
    }

    [Fact]
    public void BillboardFacesAlongTheMainCamera()
    {
        var camera = new GameObject();
        Camera.main = camera.AddComponent<Camera>();
        camera.transform.LookAt(new Vector3(0, -3, 4));
        var billboard = new GameObject();
        billboard.transform.position = new Vector3(5, 0, 0);
        billboard.AddComponent<Billboard>();
        PlayerLoop.Run(0.1f, camera, billboard);
        // The camera's forward is (0,-3,4) scaled by 1/5; the billboard takes that direction, not
        // one pointing at the camera.
        Assert.Equal("(0.00, -0.60, 0.80)", billboard.transform.forward.ToString());
    }

    [Fact]
    public void CameraClosesTheFractionSpeedOfTheGapToTheOffsetAnEditTakesOnlyWithAFollowee()
    {
        var camera = new GameObject();
        camera.transform.position = new Vector3(0, 2, 0);
        var movement = camera.AddComponent<CameraMovement>();
        camera.SendMessage("OnValidate");
        PlayerLoop.Run(0.1f, camera);
        movement.SetTarget(new GameObject().transform);
        camera.SendMessage("OnValidate");
        var target = new GameObject();
        target.transform.position = new Vector3(10, 0, 0);
        movement.SetTarget(target.transform);
        PlayerLoop.Run(0.1f, camera);
        // The camera starts at (0,2,0) with the target at (10,0,0), and it covers 2 of the 10
        // units in x while keeping its height, so it is heading for (10,2,0), the target plus the
        // offset it held from the followee at the origin.
        Assert.Equal("(2.00, 2.00, 0.00)", camera.transform.position.ToString());
    }
}
