/*
 * When this object's trigger meets an object named "Plane", it marks the linked RobotAgent as
 * grounded, which ends that agent's episode on its next action step.
 */
using UnityEngine;


public class collision_ground : MonoBehaviour
{
    public GameObject Agent;
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Plane")
        {
            Agent.GetComponent<RobotAgent>().grounded();
        }
    }
}
