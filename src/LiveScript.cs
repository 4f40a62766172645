using UnityEngine;

public class LiveScript : MonoBehaviour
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
            // Adds to the displayed count and to the player's own counter.
            LivesScript.AddLive();
            GameObject.Find("RandomSpawner").GetComponent<SpawnEnemies>().RemoveFromLivesList(this.gameObject);
            Destroy(this.gameObject);
        }
    }
}
