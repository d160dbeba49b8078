/*
 * Places the Player-tagged object at a per-level spawn point on Awake. The children of
 * player_position_parent form the spawn list, and SetStart, which is public and rebuilds that list
 * on every call, copies the chosen child's position and rotation onto the player.
 */
using UnityEngine;

public class PlayerAndLevelsPositionListener : MonoBehaviour
{

    Transform[] player_position_per_level;
   
    public Transform player_position_parent;
    Transform player;

    void Awake()
    {
        SetStart();
    }

    public void SetStart()
    {
        GetPositions();
        player = GameObject.FindWithTag("Player").transform;
        // Child order is level order: UserPrefs.currentLevel 2 picks the third child, and the
        // level must be below childCount or the index throws.
        Transform currentPosition = player_position_per_level[UserPrefs.currentLevel];
        player.position = new Vector3(currentPosition.position.x, currentPosition.position.y, currentPosition.position.z);
        player.rotation = Quaternion.Euler(currentPosition.eulerAngles.x, currentPosition.eulerAngles.y, currentPosition.eulerAngles.z);
    }

    void GetPositions()
    {
        player_position_per_level = new Transform[player_position_parent.childCount];
        for (int i = 0; i < player_position_parent.childCount; i++)
        {
            player_position_per_level[i] = player_position_parent.GetChild(i);

        }
    }
}
