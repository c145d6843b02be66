/*
 * Spawns ball prefabs on two independent countdown timers: one for random colours and one for
 * white balls only. Each ball is placed in one of five lanes, tagged with its lane number and
 * tracked in a shared list that the menu empties. Interval ranges come from the current
 * difficulty. Both timers start at 0, so the first Update spawns one of each.
 */
using UnityEngine;
using System.Collections.Generic;

public class respawn : MonoBehaviour 
{
    public GameObject kulka;
    public static List<GameObject> kule = new List<GameObject>();
    private Color[] kolory = { Color.cyan, Color.black, Color.grey, Color.white, Color.red };
    private float timeToRespawn;
    private float timeToRespawnWhite;
    [Range(0,4)]
    private int miejsce;
    private GameObject k;
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
        timeToRespawn -= Time.deltaTime;
        timeToRespawnWhite -= Time.deltaTime;
        
        if (timeToRespawn < 0)
        {
            miejsce = Random.Range(0, 5);

            // Lane centres are 4 units apart: lane 0 sits at x = -8 and lane 4 at x = 8, with up
            // to 0.7 units of jitter. Balls start at y = 10.
            k = Instantiate(kulka, new Vector3(-8 + miejsce * 4 +Random.Range(-0.7f,0.7f), 10, 0), Quaternion.identity) as GameObject;
            // White is one of the five colours, so this timer can also produce balls that must be
            // matched.
            k.renderer.material.color = (kolory[Random.Range(0, kolory.Length)]);
            k.GetComponent<kula>().miejsce = miejsce;
            kule.Add(k);
            timeToRespawn = UnityEngine.Random.Range(difficultyLevels.current.BallRespawnMinimum, difficultyLevels.current.BallRespawnMaximum);
        }
         
         if(timeToRespawnWhite < 0)
        {
             miejsce = Random.Range(0, 5);
         k = Instantiate(kulka, new Vector3(-8 + miejsce * 4 +Random.Range(-0.7f,0.7f), 10, 0), Quaternion.identity) as GameObject;
         k.renderer.material.color = Color.white;
         k.GetComponent<kula>().miejsce = miejsce;
         kule.Add(k);
         // The white interval shrinks as the score grows. On Easy at 0 points, the range is about
         // 2.39 to 2.87 seconds (2.7 − 200/650 and 3.3 − 300/700).
         timeToRespawnWhite = UnityEngine.Random.Range(difficultyLevels.current.WhiteBallRespawnMinimum - (kula.points + 200) / 650.0f, difficultyLevels.current.WhiteBallRespawnMaximum - (kula.points + 300) / 700.0f);
    }
    }
}
