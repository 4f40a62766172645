using UnityEngine;

public class ObstacleScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Any collision destroys the obstacle and removes it from the spawner's list so that list does
    /// not keep a destroyed object.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D col)
    {
        GameObject.Find("RandomSpawner").GetComponent<SpawnEnemies>().RemoveFromList(this.gameObject);
        Destroy(this.gameObject);
    }
}
