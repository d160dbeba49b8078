/*
 * Puts the material at index UserPrefs.playerID onto this object's SkinnedMeshRenderer at Start,
 * so playerID must be a valid index.
 */
using UnityEngine ; 

public class PlayerTextureHandler : MonoBehaviour 
{ 
    public Material [ ] material ; 

    void Start ( ) 
    { 
        setTexture ( ) ; 
    } 

    public void setTexture ( ) 
    { 
        SkinnedMeshRenderer playerRenderer = GetComponent < SkinnedMeshRenderer > ( ) ; 
        playerRenderer . material = material [ UserPrefs . playerID ] ; 
    } 
}
