/*
 * xUnit tests of the robot scene, where each test gets its own instance and so a fresh scene. The
 * constructor starts that scene by running zero frames, which sends Start and begins the first
 * episode. Tests then set positions, rotations or messages directly and call Decide, which
 * requests one eight-action decision so the agent observes and reacts. They then check episodes,
 * reward, observations, the wall and the camera.
 */
using UnityEngine;
using Unity.MLAgents.Actuators;
using Xunit;

public class Tests
{
    GameObject[] scene = Program.Build();
    RobotAgent agent => scene[0].GetComponent<RobotAgent>();

    public Tests() => Program.Run(scene, 0);

    void Decide() => agent.RequestDecision(8);

    [Fact]
    public void Run()
    {
        Program.Run(scene, 550);
        // After 550 frames one episode should have ended, the wall should sit near x 4.5, the
        // reward should be 1 and no observation should exceed zero.
        Assert.Equal((1, 4.5, 1.0f, 0f), (agent.CompletedEpisodes, Math.Round(agent.Wall.position.x, 1), agent.reward, agent.observations.Max()));
    }

    [Fact]
    public void EpisodeBegin()
    {
        var body = agent.GetComponent<Rigidbody>();
        body.velocity = body.angularVelocity = new Vector3(0, 0, 1);
        agent.grounded();
        agent.EndEpisode();
        Assert.Equal((new Vector3(0, 1.2f, 0), new Vector3(0, 180, 0), false, Vector3.zero), (agent.transform.position, agent.transform.localEulerAngles, agent.ground, body.velocity + body.angularVelocity));
        Assert.Equal(new float[] { 0, 180, 0, 0, 0, 0, 180, 0 }, agent.elem.Select(e => e.localEulerAngles.y));
    }

    [Fact]
    public void ActionsAndObservations()
    {
        agent.transform.localRotation = Quaternion.Euler(9, 0, 8);
        agent.OnActionReceived(new ActionBuffers(new[] { 0.3f, -0.3f, 0.1f, -0.3f, 0.3f, -0.1f, 0.3f, 0.1f }));
        Decide();
        Assert.Equal(new float[] { 359, 1, 0, 359, 1, 0, 359, 0, 8, 9 }, agent.observations);
    }

    [Fact]
    public void EpisodeEnd()
    {
        agent.elem[3].Rotate(new Vector3(0, 0, -91));
        Decide();
        agent.transform.position = new Vector3(0, -2, 0);
        Decide();
        foreach (var name in new[] { "Wall", "Plane" })
        {
            scene[3].SendMessage("OnTriggerEnter", new GameObject(name).AddComponent<Collider>());
            Decide();
        }
        // Four changes were each followed by a decision, yet exactly three completed episodes are
        // expected.
        Assert.Equal(3, agent.CompletedEpisodes);
    }

    [Fact]
    public void Reward()
    {
        agent.Wall.position = new Vector3(3, 0, 0);
        Decide();
        Assert.Equal(0.1f, agent.reward);
    }

    [Fact]
    public void Camera()
    {
        scene[2].transform.position = new Vector3(7, 2, -10);
        scene[2].SendMessage("Update");
        Assert.Equal(new Vector3(0, 2, -10), scene[2].transform.position);
    }
}
