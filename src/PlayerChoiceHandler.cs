/*
 * Runs the skin selection menu, with UserPrefs.currentPlayer and UserPrefs.playerUnlockArray as
 * the shared state. onBtnClick records the chosen index and puts the matching textures on the
 * shared player and gun materials. It enables Play only for unlocked skins, and then either saves
 * or spawns a locked-preview prefab. OnBought reapplies a skin after purchase. OnEnable falls back
 * to skin 0 when the current one is locked. The button highlight is rebuilt from currentPlayer
 * after each change.
 */
using System . Collections ;
using System . Collections . Generic ;
using UnityEngine ; 

public class PlayerChoiceHandler : MonoBehaviour 
{ 
    [ ReadOnly ] public PlayerBuyController buyController ; 

    private PlayerChoiceHandler playerChoicehandler ; 

    public Material playerMaterial ; 
    public Material GunMaterial ; 
    public Texture [ ] playerTextures ; 
    public Texture [ ] GunTexture ; 

    [ SerializeField ] GameObject btnPlay ; 

    UnityEngine.UI.Text playerDescription ; 
    private PlayerTextureChanger player_texture_changer; 

    /// <summary>
    /// BtnImages, Selected and UnSelectd are indexed in parallel, so both sprite arrays need at
    /// least as many entries as BtnImages.
    /// </summary>
    public UnityEngine.UI.Image [ ] BtnImages ; 
    public Sprite [ ] Selected ; 
    public Sprite [ ] UnSelectd;

    private int previousNumber = 0;

    private void Start ( ) 
    { 
        UserPrefs . Load ( ) ; 

        buyController = GetComponent < PlayerBuyController > ( ) ; 

        playerChoicehandler = GetComponent < PlayerChoiceHandler > ( ) ; 

        player_texture_changer = FindObjectOfType < PlayerTextureChanger > ( ) ; 

        // Every button is reset to unselected, then only the one at currentPlayer is highlighted.
        // For example, with four buttons and currentPlayer 2, buttons 0, 1 and 3 are plain and
        // button 2 is highlighted.
        for ( int i = 0 ; 
        i < BtnImages . Length ; 
        i ++ ) 
        { 
           BtnImages [ i ] . sprite = UnSelectd [ i ] ; 
        } 


        for ( int i = 0 ; 
        i < BtnImages . Length ; 
        i ++ ) 
        { 
            if ( i == UserPrefs . currentPlayer ) 
            {
                BtnImages [ i ] . sprite = Selected [ i ] ; 
            
            }
        } 
     } 

    void OnEnable ( ) 
    { 
          // Unity calls OnEnable before Start, so on the first enable this reads UserPrefs before
          // this component has called UserPrefs.Load.
          if ( UserPrefs . playerUnlockArray [ UserPrefs . currentPlayer ]  == false ) 
           { 
               onBtnClick( 0) ;
          } 

     } 

   

     /// <summary>
     /// playerNum indexes playerUnlockArray, playerTextures and GunTexture, so it must be in range
     /// for all three.
     /// </summary>
     public void onBtnClick ( int playerNum ) 
     { 
         SingeltonBase < GameManager > . Instance . ChangeState ( GameManager.SoundState.BUTTONCLICKSOUND); 

         UserPrefs . currentPlayer = playerNum ; 
        
        // Destroy UI SKin Locked Video
        
        if(GameObject.FindWithTag("LockedLevelScriptCoinVideo")){
            Destroy(GameObject.FindWithTag("LockedLevelScriptCoinVideo"));
        }

         if(UserPrefs.playerUnlockArray[playerNum] == true)
         {
            // mainTexture is set on Material assets, so every renderer sharing those materials
            // changes with it.
            playerMaterial . mainTexture = playerTextures[playerNum] ; 


            GunMaterial.mainTexture = GunTexture[playerNum];
            
            setPlayBtn ( ) ; 
         
            if ( buyController ) 
            { 
                buyController.HideBuyPanel ( ) ;
            } 

            previousNumber = playerNum ;  
            UserPrefs . Save ( ) ; 
           
            AssignSelectedSprite ( ) ;

         }
         else
         {
             // The locked skin is still previewed and currentPlayer still changes in memory, but
             // nothing is saved here, and setPlayBtn disables Play.
             playerMaterial.mainTexture = playerTextures[playerNum];
             GunMaterial.mainTexture = GunTexture[playerNum];
             setPlayBtn ( ) ; 
              AssignSelectedSprite ( ) ;
            Instantiate(Resources.Load("uGUIMenus/LockedTextureVideo"));
         }

         
         
     } 

     private void AssignSelectedSprite ( ) 
     { 
         for ( int i = 0 ; 
         i < BtnImages . Length ; 
         i ++ ) 
         { 
             BtnImages [ i ] . sprite = UnSelectd [ i ] ; 
         } 


         for ( int i = 0 ; 
         i < BtnImages . Length ; 
         i ++ ) 
         { 
             if ( i == UserPrefs . currentPlayer ) 
             {
                 BtnImages [ i ] . sprite = Selected [ i ] ; 
            
             }
         } 
     }
  
     /// <summary>
     /// This runs after a purchase. If the skin is now unlocked, it updates only the player
     /// texture, not the gun texture, refreshes the buy panel and saves. If the skin is still
     /// locked, only the sound and currentPlayer change.
     /// </summary>
     public void OnBought ( int playerNum ) 
     { 
          SingeltonBase < GameManager > . Instance . ChangeState ( GameManager . SoundState . BUTTONCLICKSOUND);

         UserPrefs . currentPlayer = playerNum ; 

         if ( UserPrefs . playerUnlockArray [ playerNum ] == true ) 
         { 
            playerMaterial . mainTexture = playerTextures [ playerNum ] ; 
            previousNumber = playerNum ; 
            buyController . setBuyPanel ( ) ; 
            UserPrefs . Save ( ) ; 

             for ( int i = 0 ; 
         i < BtnImages . Length ; 
         i ++ ) 
         { 
             BtnImages [ i ] . sprite = UnSelectd [ i ] ; 
         } 


         for ( int i = 0 ; 
         i < BtnImages . Length ; 
         i ++ ) 
         { 
             if ( i == UserPrefs . currentPlayer ) 
             {
                 BtnImages [ i ] . sprite = Selected [ i ] ; 
            
             }
         } 


         }
     } 

     /// <summary>
     /// Reads UserPrefs.currentPlayer, so callers must set that value first.
     /// </summary>
     public void setPlayBtn ( ) 
     { 
         if ( UserPrefs . playerUnlockArray [ UserPrefs . currentPlayer ] == true ) 
         { 
             btnPlay . GetComponent < UnityEngine . UI . Button > ( ) . interactable = true ; 

         } 
         else 
         { 
             btnPlay . GetComponent < UnityEngine . UI . Button > ( ) . interactable = false ; 
         } 
     } 
}
