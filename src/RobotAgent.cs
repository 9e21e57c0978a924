/*
 * Trains an ML-Agents agent that walks by turning eight joints about their local z axis while
 * keeping a target distance from a wall. Each episode resets the body, wall and joints.
 * Observations are the joint angles and the body tilt. Each action step turns the joints, then
 * ends the episode if a joint has flipped, the wall is passed, the body falls or the ground flag
 * is set. Otherwise it sets a reward.
 */
using UnityEngine;
using Unity.MLAgents;
using Unity.MLAgents.Sensors;
using Unity.MLAgents.Actuators;
using UnityEngine.UIElements;
using Unity.MLAgents.Policies;

public class RobotAgent : Agent
{
    public Transform Wall;
    public int coef = 5;

    public Transform[] elem;

    public bool ground; 
    
    Rigidbody rBody;



    void Start()
    {
        rBody = GetComponent<Rigidbody>();
    }

    public void grounded()
    {
        ground = true;
    }

    /// <summary>
    /// Joints 0, 1, 6 and 7 rotate by -angle about local z and the rest by +angle, so one action
    /// sign turns the two groups in opposite senses.
    /// </summary>
    void move(int index,float angle)
    {
     
        if((index == 0)|| (index == 1)||(index == 6)||(index == 7))
        elem[index].Rotate(new Vector3(0, 0, -angle));

        else
        elem[index].Rotate(new Vector3(0, 0, angle));
    }

    public override void OnEpisodeBegin()
    {
        //Position a Agent Reset
        //Position agent 

        transform.localPosition = new Vector3(0f, 1.2f, 0f);
        Wall.localPosition = new Vector3(5f, 0f, 0f);
      
        ground = false;
        


       // Joints 1 and 6 start turned 180 degrees about y; all the other joints start at identity.
       for (int i = 0; i < 8; i++)
        {
            if((i>1)&&(i<6))
            elem[i].localRotation = Quaternion.identity;
            else if ((i ==7)||(i == 0))
            elem[i].localRotation = Quaternion.identity; 
            else
            elem[i].localRotation = Quaternion.Euler(0, 180, 0);

        }
        transform.localRotation = Quaternion.Euler(0, 180, 0);


        rBody.angularVelocity = Vector3.zero;
        rBody.velocity = Vector3.zero;
    }



    public override void CollectObservations(VectorSensor sensor)
    {
        //elem rotation
        for(int i=0;i<8;i++)
        {
            // The eight joint z angles plus the body's z and x angles give ten observations, in
            // Unity's 0–360 range.
            sensor.AddObservation(elem[i].localEulerAngles.z);
        }

        sensor.AddObservation(transform.localEulerAngles.z);
        sensor.AddObservation(transform.localEulerAngles.x);
       
    }


    public override void OnActionReceived(ActionBuffers actionBuffers)
    {
        float dist;

        for (int i = 0; i < 8;i++)
        {
          // Each action is scaled by coef and then thresholded. For example, with coef 5, an
          // action of 0.3 gives 1.5 and turns the joint 1 degree, and any action within ±0.2
          // leaves the joint still.
          if (actionBuffers.ContinuousActions[i] * coef  <  -1.0f)
             move(i,-1.0f);

          else if (actionBuffers.ContinuousActions[i] * coef > 1.0f)
             move(i,1.0f);

          else { move(i,0.0f); }
        } 

        // Negative while the agent has a lower x than the wall, positive once it is past it.
        dist = transform.localPosition.x - Wall.localPosition.x; 
      
       for (int i = 0; i < 8; i++)
       {
                // A joint whose z angle lies strictly between 90 and 270 degrees counts as flipped
                // and ends the episode.
                if (elem[i].localEulerAngles.z > 90f & elem[i].localEulerAngles.z <270f)
                   EndEpisode();
       }

        
        
        // The first matching end condition wins, and a reward is set only on steps where none of
        // them applies.
        if(dist>0)
        {
            EndEpisode();
        }
        else if(transform.localPosition.y < -1f)
        {
            EndEpisode();
        }

        else if (ground == true)
        {

            EndEpisode();
        }

        else if(dist>-6f & dist<-4f)
        {
            // Full reward only while the agent is 4 to 6 units before the wall; at reset, agent x
            // 0 and wall x 5 give dist -5, which is inside that band.
            SetReward(1.0f);
        }
        else
        {
            // Any other surviving step sets its reward to 0.1.
            SetReward(0.1f);
        }
        
        
    }

    public override void Heuristic(in ActionBuffers actionsOut)
    {
        // Manual control outputs zero for all eight actions, so no joint moves.
        var continuousActionsOut = actionsOut.ContinuousActions;
        continuousActionsOut[0] = 0.0f;
        continuousActionsOut[1] = 0.0f;
        continuousActionsOut[6] = 0.0f;
        continuousActionsOut[7] = 0.0f;
        continuousActionsOut[2] = 0.0f;
        continuousActionsOut[3] = 0.0f;
        continuousActionsOut[4] = 0.0f;
        continuousActionsOut[5] = 0.0f;

    }
}
