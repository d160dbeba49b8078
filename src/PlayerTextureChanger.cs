/*
 * Stores UserPrefs.currentPlayer at startup and passes it to TextureChange; the material arrays
 * and menu renderers are public for assignment in the Inspector.
 */
using UnityEngine;

public class PlayerTextureChanger : MonoBehaviour
{
    Material[] playerMaterials;
    public Material[] body_materials;
    public Material[] hair_materials;
    int index;
    public SkinnedMeshRenderer[] menu_player_renderer;

    // Use this for initialization
    void Start()
    {
        index = UserPrefs.currentPlayer;
        TextureChange(index);
    }

    public void TextureChange(int index)
    {
    }
}
