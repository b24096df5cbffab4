/*
 * Checks that a giver placed off its post walks back, stops and faces the player, and that one
 * only slightly off does not move.
 */
using System;
using UnityEngine;
using Xunit;

public class GiverTests : SceneTest
{
    /// <summary>
    /// Components go on while the object is inactive, so activation finds startPos and target
    /// already set.
    /// </summary>
    static Transform Giver(float distanceFromPost)
    {
        GameObject post = new GameObject("Post");
        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(3f, 5f, 4f);
        GameObject go = Inactive("Giver");
        go.transform.position = new Vector3(distanceFromPost, 0f, 0f);
        go.AddComponent<CharAbout>();
        go.AddComponent<ImprovedAICharacterControl>();
        go.AddComponent<WlkrMainCtrl>();
        AI_Givers ai = go.AddComponent<AI_Givers>();
        ai.startPos = post.transform;
        ai.target = player.transform;
        go.SetActive(true);
        return go.transform;
    }

    [Fact]
    public void GiverWalksBackToItsPostAndFacesTheTarget()
    {
        Transform giver = Giver(2f);
        Frames(40);
        Vector3 at = giver.position;
        Assert.InRange(at.x, 1f, 1.26f);
        Assert.Equal(0f, at.z);
        Assert.Equal(0f, giver.rotation.eulerAngles.x);
        // Yaw follows the player at (3, 5, 4) seen from (x, 0, 0): atan2(3 - x, 4) in degrees;
        // pitch stays 0 despite the height of 5.
        Assert.Equal(Math.Atan2(3f - at.x, 4f) * 180.0 / Math.PI, giver.rotation.eulerAngles.y, 3);
        Frames(10);
        Assert.Equal(at, giver.position);
    }

    [Fact]
    public void GiverBetweenTheThresholdsDoesNotStart()
    {
        Transform giver = Giver(1.4f);
        Frames(10);
        Assert.Equal(1.4f, giver.position.x);
    }
}
