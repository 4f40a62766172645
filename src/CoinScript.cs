using UnityEngine;

public class CoinScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Each star is worth 10 points, and only the player collects it.
        if(col.gameObject.name.Equals("Body"))
        {
            ScoreScript.scoreValue += 10;
            GameObject.Find("RandomSpawner").GetComponent<SpawnEnemies>().RemoveFromCoinsList(this.gameObject);
            Destroy(this.gameObject);
        }
    }
}
