// Stand-in for the camera of the car-controller package, not that package: it only keeps the car it follows.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public GameObject target;

    public void SetPlayerCar(GameObject player)
    {
        target = player;
    }
}
