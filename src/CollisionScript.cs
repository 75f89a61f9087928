using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class CollisionScript : MonoBehaviour
{
    public GameObject[] Anim;
    public GameObject WaitPanel;
    private float Timer2;

    private float testTime;

    void Start()
    {
        Timer2 = 7;
    }


    void OnTriggerEnter(Collider other)
    {

        Debug.Log("sssss");
        if (gameObject.CompareTag("Doors"))
        {
            Debug.Log("Barrrrrrrrrrrrrrrrrrrrrrrrrrr");
            WaitPanel.SetActive(true);
            StartCoroutine(BarrierMoveFunc());
            WaitPanel.SetActive(false);
            Anim[0].GetComponent<Animator>().enabled = true;
            Anim[1].GetComponent<Animator>().enabled = true;
            StartCoroutine(BarrierMoveFunc());

        }

        if (gameObject.CompareTag("FinishPoint"))
        {
            GlobalScript.FinishPoints++;
            Debug.Log("Finish" + GlobalScript.FinishPoints);
        }
        if (gameObject.CompareTag("Door2"))
        {
            Debug.Log("Barrrrrrrrrrrrrrrrrrrrrrrrrrr");
            Anim[0].GetComponent<Animator>().enabled = true;
            Anim[1].GetComponent<Animator>().enabled = true;
            StartCoroutine(BarrierMoveFunc());

        }
        if (gameObject.CompareTag("Respawn"))
        {
            GlobalScript.respawnIndex = System.Array.IndexOf(GameObject.FindGameObjectsWithTag("Respawn"), gameObject);
            Debug.Log("Respawn Cube");
        }
        

    }
    void OnCollisionEnter(Collision obj)
    {
        if (this.gameObject.tag == "Plane")
        {
            GlobalScript.CollisionCount = GlobalScript.CollisionCount + 1;
            Debug.Log("Tekkra gayaaa " + GlobalScript.CollisionCount);
        }



    }
    IEnumerator BarrierMoveFunc()
    {
        yield return new WaitForSeconds(3);
    }
}
