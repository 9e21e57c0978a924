// Stand-in for ML-Agents: no trainer or model; a decision is the Heuristic's.
using UnityEngine;
using Unity.MLAgents.Actuators;
using Unity.MLAgents.Sensors;

namespace UnityEngine.UIElements
{
}

namespace Unity.MLAgents.Policies
{
}

namespace Unity.MLAgents.Actuators
{
    public record struct ActionBuffers(float[] ContinuousActions);
}

namespace Unity.MLAgents.Sensors
{
    public class VectorSensor : List<float>
    {
        public void AddObservation(float observation) => Add(observation);
    }
}

namespace Unity.MLAgents
{
    public abstract class Agent : MonoBehaviour
    {
        public int CompletedEpisodes;
        public float reward;
        public VectorSensor observations;

        public abstract void OnEpisodeBegin();
        public abstract void CollectObservations(VectorSensor sensor);
        public abstract void OnActionReceived(ActionBuffers actionBuffers);
        public abstract void Heuristic(in ActionBuffers actionsOut);

        public void EndEpisode()
        {
            CompletedEpisodes++;
            OnEpisodeBegin();
        }

        public void SetReward(float reward) => this.reward = reward;

        /// <summary>
        /// Unlike ML-Agents, which defers a requested decision to the next Academy step, this stub
        /// collects observations, runs the Heuristic and applies the action at once.
        /// </summary>
        public void RequestDecision(int continuousActions)
        {
            observations = new();
            CollectObservations(observations);
            var actions = new ActionBuffers(new float[continuousActions]);
            Heuristic(actions);
            OnActionReceived(actions);
        }
    }
}
