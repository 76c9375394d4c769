/*
 * Loads a scene by name through Unity's SceneManager, nothing more.
 */
using UnityEngine.SceneManagement;

public class MASHApplication {

	public static void LoadLevel(string name){
		SceneManager.LoadScene (name);
	}
}
