/*
 * Checks tapping in the easytouch scene: cubes on pickable layers turn red when tapped, and once a
 * layer is switched off, a tap leaves a finger marker instead.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TouchTests : GameTest
{
    [Fact]
    public void TapsSelectCubesOnPickableLayersAndMarkTheRest()
    {
        Host.Start("easytouch");
        // Cubes are listed in Engine.Objects order; cube 0's first colour is the baseline that a
        // cube returns to once the selection moves on.
        var cubes = Engine.Objects.Where(o => o.name == "Cube").Select(o => o.GetComponent<Renderer>().material).ToList();
        var blue = cubes[0].color;
        Run("touch 640 360");
        Assert.Equal(Color.red, cubes[1].color);
        Run("touch 827 360");
        Assert.Equal(Color.red, cubes[2].color);
        Assert.Equal(blue, cubes[1].color);
        Assert.Null(GameObject.Find("Finger0"));

        // With Layer1 off, tapping cube 0 changes no colour and instead creates Finger0 for finger
        // 0 at z -5.
        Run("send UI Layer1 false", "touch 453 360");
        Assert.Equal(blue, cubes[0].color);
        Assert.Equal(Color.red, cubes[2].color);
        var marker = GameObject.Find("Finger0");
        Assert.Equal(0, marker.GetComponent<FingerTouch>().fingerIndex);
        Assert.Equal(-5, marker.transform.position.z, 3);

        Run("send Examples LoadExample menu", "wait 0.1");
        Assert.Equal("menu", Scene);
    }
}
