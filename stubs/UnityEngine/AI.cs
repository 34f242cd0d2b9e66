// Stands in for Unity's navigation: one walkable rectangle, from the origin to max.
using System;

namespace UnityEngine.AI;

public static class NavMesh
{
    public static Vector2 max;

    public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
    {
        hit.position = new Vector3(Math.Clamp(sourcePosition.x, 0, max.x), Math.Clamp(sourcePosition.y, 0, max.y), sourcePosition.z);
        return (hit.position - sourcePosition).magnitude <= maxDistance;
    }
}

public struct NavMeshHit
{
    public Vector3 position;
}

public class NavMeshPath
{
}

public class NavMeshAgent : Component
{
    public float speed, stoppingDistance;
    public bool updateRotation, updateUpAxis, isStopped;
    Vector3? destination;

    public float remainingDistance => ((destination ?? transform.position) - transform.position).magnitude;

    // On a rectangle each walkable point can be reached.
    public bool CalculatePath(Vector3 targetPosition, NavMeshPath path) => NavMesh.SamplePosition(targetPosition, out _, 0, -1);

    public void SetDestination(Vector3 target) => destination = target;

    void Update()
    {
        float left = remainingDistance;
        if (!isStopped && left > 0)
        {
            // Moves straight at the set speed, with no acceleration and ignoring stoppingDistance,
            // unlike Unity's agent.
            transform.position += (destination.Value - transform.position) * Math.Min(1, speed * Time.deltaTime / left);
        }
    }
}
