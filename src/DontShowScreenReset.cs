/*
 * Scrolls a sprite left and, once no camera sees it, moves it right by its width times spriteCount
 * to loop a strip of tiles.
 */
using UnityEngine;

public class DontShowScreenReset : MonoBehaviour {
	public float speed = 10f;
	//複製できる数
	public int spriteCount = 3;

	void Update () {
		transform.position += Vector3.left * speed * Time.deltaTime;
    }

    void OnBecameInvisible()
    {
        //今のSpriteRendererの横幅を取得
        float width = GetComponent<SpriteRenderer>().bounds.size.x;
        //今の位置から、「横幅×スプライトの数」分移動する(=次のスプライトの位置)
        transform.position += Vector3.right * width * spriteCount;
    }
}
