/*
 * Once at start, sets a chess piece's sprite by comparing the piece's height with the
 * Player-tagged object. A piece below the player gets its b_ sprite and a piece above gets its w_
 * sprite. Only objects named Bishop, Castle or Knight with the (Clone) suffix change. At equal
 * height, or when no player is found, the sprite from the prefab stays.
 */
using UnityEngine;

public class ChessSprites : MonoBehaviour {
	
	public Sprite w_bishop;
	public Sprite b_bishop;
	public Sprite w_rook;
	public Sprite b_rook;
	public Sprite w_knight;
	public Sprite b_knight;
	
	// Use this for initialization
	void Start () {
		if(GameObject.FindGameObjectWithTag("Player") != null){
			GameObject player = GameObject.FindGameObjectWithTag("Player");
	
			if(this.gameObject.transform.position.y < player.gameObject.transform.position.y){
				// These names match the suffix Unity appends to instantiated copies of a prefab.
				if(this.gameObject.name == "Bishop(Clone)"){
					this.gameObject.GetComponent<SpriteRenderer>().sprite = b_bishop;
				}
				if(this.gameObject.name == "Castle(Clone)"){
					this.gameObject.GetComponent<SpriteRenderer>().sprite = b_rook;
				}
				if(this.gameObject.name == "Knight(Clone)"){
					this.gameObject.GetComponent<SpriteRenderer>().sprite = b_knight;
				}
			}
			else if(this.gameObject.transform.position.y > player.gameObject.transform.position.y){
				if(this.gameObject.name == "Bishop(Clone)"){
					this.gameObject.GetComponent<SpriteRenderer>().sprite = w_bishop;
				}
				if(this.gameObject.name == "Castle(Clone)"){
					this.gameObject.GetComponent<SpriteRenderer>().sprite = w_rook;
				}
				if(this.gameObject.name == "Knight(Clone)"){
					this.gameObject.GetComponent<SpriteRenderer>().sprite = w_knight;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
