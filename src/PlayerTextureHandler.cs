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
        SkinnedMeshRenderer birdRenderer = GetComponent < SkinnedMeshRenderer > ( ) ; 
        // playerID must be a valid index into material.
        birdRenderer . material = material [ UserPrefs . playerID ] ; 
    } 
}
