/*
 * Builds a four-object scene of robot agent, wall, camera and ground sensor, then runs it for the
 * frame count given in the first argument, or 1000. Build links the camera and sensor scripts to
 * the robot and the agent to the wall. Run sends Start to every object and begins an episode. Each
 * frame it then sends Update to all objects and requests one decision, printing a status line
 * every 50 frames.
 */
using UnityEngine;

Run(Build(), args.Length > 0 ? int.Parse(args[0]) : 1000);

public partial class Program
{
    public static GameObject[] Build()
    {
        GameObject robot = new("Robot"), wall = new("Wall"), camera = new("Camera"), sensor = new("Sensor");
        robot.AddComponent<Rigidbody>();
        var agent = robot.AddComponent<RobotAgent>();
        agent.elem = Array.ConvertAll(new int[8], i => new Transform());
        agent.Wall = wall.transform;
        wall.AddComponent<MoveWall>();
        camera.AddComponent<camera_folow>().Agent = robot;
        sensor.AddComponent<Collider>();
        sensor.AddComponent<collision_ground>().Agent = robot;
        return new[] { robot, wall, camera, sensor };
    }

    public static void Run(GameObject[] scene, int frames)
    {
        var agent = scene[0].GetComponent<RobotAgent>();
        foreach (var item in scene)
            item.SendMessage("Start");
        agent.OnEpisodeBegin();
        Time.deltaTime = 0.02f;
        for (int frame = 1; frame <= frames; frame++)
        {
            foreach (var item in scene)
                item.SendMessage("Update");
            agent.RequestDecision(8);
            if (frame % 50 == 0)
                Console.WriteLine($"frame {frame} wall {agent.Wall.position.x:F2} robot {agent.transform.position.x:F2} reward {agent.reward} episodes {agent.CompletedEpisodes} observations {string.Join(" ", agent.observations)}");
        }
    }
}
