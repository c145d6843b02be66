/*
 * Turns touches that begin during play into lane numbers from 0 to 4 by horizontal screen
 * position. It briefly highlights that lane's background object and appends the lane to a shared
 * queue, which falling white balls consume in order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class inputManager : MonoBehaviour
{

    public static List<int> order = new List<int>();
    private int element;
    public GameObject[] tlo;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        foreach (var touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began && gameOverMenu.menu == gameOverMenu.menus.off)
            {
                // The fraction of screen width times 5 is truncated. For example, x = 300 on a
                // 1000-pixel screen gives 1.5, which becomes lane 1.
                element = (int)((touch.position.x / Screen.width) * 5.0f);
                StartCoroutine(Podswietl(element));
                order.Add(element);


            }
        }
    }

    IEnumerator Podswietl(int nr)
    {
        // The same amount is subtracted afterward, so the colour returns to its original value
        // after a 0.1-second flash.
        tlo[nr].renderer.material.color += new Color(0.5f, 0.1f, 0, 0);
        yield return new WaitForSeconds(0.1f);
        tlo[nr].renderer.material.color -= new Color(0.5f, 0.1f, 0, 0);
    }

}
