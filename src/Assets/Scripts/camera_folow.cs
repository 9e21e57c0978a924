/*
 * Each frame, moves this object to the agent's x, keeping its y and z.
 */
using UnityEngine;

public class camera_folow : MonoBehaviour
{
    public GameObject Agent;

    private void Update()
    {
        transform.position = new Vector3(Agent.transform.position.x, transform.position.y, transform.position.z);
    }
}
