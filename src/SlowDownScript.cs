using UnityEngine;

public class SlowDownScript : MonoBehaviour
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
        if (col.gameObject.name.Equals("Body"))
        {
            // The potion is removed and destroyed before the player is slowed.
            GameObject.Find("RandomSpawner").GetComponent<SpawnEnemies>().RemoveFromPotionList(this.gameObject);
            Destroy(this.gameObject);
            GameObject.Find("Body").GetComponent<PlayerScript>().slowDown();
        }
    }
}
