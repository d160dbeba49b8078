using System.Collections;
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class ScreenShot : MonoBehaviour {
	int count;	
	       
   
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown("k")){

			StartCoroutine (ScreenshotEncode ());	
	

		}	
	}

	IEnumerator ScreenshotEncode() {

		// ReadPixels must run after rendering finishes, or it captures an incomplete frame.
		yield return new WaitForEndOfFrame();

		Texture2D texture = new Texture2D(Screen.width,Screen.height,TextureFormat.RGB24,false);
		texture.ReadPixels(new Rect(0,0,Screen.width,Screen.height),0,0);
		texture.Apply();

		yield return 0;

		// Encode texture into PNG
		byte[] bytes = texture.EncodeToPNG();

		//Escriure la imatge per la ruta.
		File.WriteAllBytes(Application.dataPath+"/Desktop/testscreen-"+count+".png", bytes);

		// count restarts at 0 each run, so same-numbered files from earlier runs are overwritten.
		count++;

		DestroyObject (texture);


	}
}
