/*
 * Keeps this object centred on the player's x and y every frame, preserving its own depth.
 */
using UnityEngine;

public partial class CameraScript : MonoBehaviour {
    public Transform player;


    void Update () {
        transform.position = new Vector3(player.position.x, player.position.y, transform.position.z);
    }
}
