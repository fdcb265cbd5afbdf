/*
 * Flies the plane along its own z axis at the shared planeSpeed. Once its world height reaches 13
 * it awards points by difficulty tier, requests a new spawn and destroys its root object. Any
 * collision instead costs a life, with the same spawn request and removal.
 */
using UnityEngine;

public class PlaneBehavior : MonoBehaviour {
	
	void Awake(){
	}
	
	void Update (){

		transform.Translate (new Vector3 (0f, 0f, GameManager.gameManager.planeSpeed) * Time.deltaTime, Space.Self);

		if (transform.position.y >= 13) {

			// Tiers are checked from lowest upward, so the first bound met wins. For example,
			// difficulty 6 fails 5, passes 8 and adds 500. A difficulty above 15 adds nothing.
			if (GameManager.gameManager.gameDifficulty <= 2) {
				GameManager.gameManager.playerScore += 100;
			}else if(GameManager.gameManager.gameDifficulty <= 5){
				GameManager.gameManager.playerScore += 250;
			}else if(GameManager.gameManager.gameDifficulty <= 8){
				GameManager.gameManager.playerScore += 500;
			}else if(GameManager.gameManager.gameDifficulty <= 10){
				GameManager.gameManager.playerScore += 750;
			}else if(GameManager.gameManager.gameDifficulty <= 13){
				GameManager.gameManager.playerScore += 1000;
			}else if(GameManager.gameManager.gameDifficulty <= 15){
				GameManager.gameManager.playerScore += 1500;
			}

			GameManager.gameManager.activateSpawn = true;
			Destroy (this.transform.root.gameObject);
		}

	}

	void OnCollisionEnter(Collision collision){

			GameManager.gameManager.playerLives--;
		GameManager.gameManager.activateSpawn = true;
			Destroy (this.transform.root.gameObject);

	}

}
