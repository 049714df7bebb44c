/*
 * Creates the player at (0, -4.5) on start. Whenever no Player-tagged object exists, it creates a
 * new one at the latest spawn location and points the camera at it. Checkpoints move that location
 * through setSpawn.
 */
using UnityEngine;

public class PlayerSpawner : MonoBehaviour
{
    public GameObject player;
    public Cinemachine.CinemachineVirtualCameraBase cam;
    private Vector2 location;

    void Start()
    {
        location = new Vector2(0, -4.5f);
        GameObject spawn = Instantiate(player, location, Quaternion.identity);
        cam.Follow = spawn.transform;
    }

    public void Update()
    {
        if (GameObject.FindGameObjectsWithTag("Player").Length == 0)
        {
            GameObject spawn = Instantiate(player, location, Quaternion.identity);
            cam.Follow = spawn.transform;
        }
    }

    public void setSpawn(Vector2 location) {
        this.location = location;
    }
}
