using UnityEngine;

public class Rotation : MonoBehaviour
{
    
    void Update()
    {
        Time.timeScale = 1;
        transform.Rotate(new Vector3(0, 50 * Time.deltaTime, 0));
    }
}
