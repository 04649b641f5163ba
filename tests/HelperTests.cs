/*
 * Checks the flight, look-at and timed removal scripts by setting their fields, feeding Input's
 * axes and held keys, and running host frames.
 */
using UnityEngine;
using Xunit;

// Jobs 12 to 14: flight, look-at and timed removal.
public class HelperTests : SceneTest
{
    [Fact]
    public void BirdPitchesRollsAndMovesWhileAKeyIsHeld()
    {
        var flyer = Add<bird>();
        flyer.vertical = 2;
        Input.axes["Vertical"] = 1;
        Input.axes["Horizontal"] = 1;
        Input.keys.UnionWith(new[] { KeyCode.UpArrow, KeyCode.RightArrow });
        Host.Run(1f);
        Input.keys.Clear();
        Host.Run(0.1f);
        // Held keys leave the bird at 55 degrees on x and -55 on z. The positions imply vertical
        // units per second held: 1 s up gives 2, and 0.5 s down then takes back 1.
        Assert.Equal(55, flyer.transform.eulerAngles.x);
        Assert.Equal(-55, flyer.transform.eulerAngles.z);
        Assert.Equal(2, flyer.transform.position.y, 3);
        Assert.Equal(2, flyer.transform.position.x, 3);

        Input.keys.UnionWith(new[] { KeyCode.DownArrow, KeyCode.LeftArrow });
        Host.Run(0.5f);
        Input.keys.Clear();
        Host.Run(0.1f);
        Assert.Equal(1, flyer.transform.position.y, 3);
        Assert.Equal(1, flyer.transform.position.x, 3);
    }

    [Theory, InlineData(0.01f), InlineData(0.05f)]
    public void BirdMovesForwardEachPhysicsStepWhateverTheFrameRate(float frame)
    {
        var flyer = Add<bird>();
        flyer.horizental = 0.1f;
        // 5 = 0.1 × 50, so the bird must gain 0.1 per physics step, 50 of them in the second,
        // whichever frame length runs them.
        Host.Run(1f, frame);
        Assert.Equal(5, flyer.transform.position.z, 3);
    }

    [Fact]
    public void LookTarTurnsToFaceItsTargetEachFrame()
    {
        var looker = Add<LookTar>();
        looker._Tar = new GameObject("target").transform;
        looker._Tar.position = new Vector3(1, 0, 1);
        Host.Run(0.02f);
        // A target at (1,0,1) gives a yaw of 45 degrees, and one at (-1,0,0) gives -90, each after
        // a single frame.
        Assert.Equal(45, looker.transform.eulerAngles.y, 3);
        looker._Tar.position = new Vector3(-1, 0, 0);
        Host.Run(0.02f);
        Assert.Equal(-90, looker.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void DestroyObjectRemovesItsObjectAfterItsLifeTime()
    {
        var timed = Add<DestroyObject>();
        timed.lifeTime = 1.5f;
        // 1.4 s is short of the 1.5 s life, and 1.6 s is past it.
        Host.Run(1.4f);
        Assert.Contains(timed.gameObject, Host.objects);
        Host.Run(0.2f);
        Assert.DoesNotContain(timed.gameObject, Host.objects);
    }
}
