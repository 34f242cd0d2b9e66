using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
public class Wander : MonoBehaviour
{
    public GameObject target;
    public GameObject explosoin;
    private Manager m;
    private NavMeshAgent agent;

    public float radius;
    // Start is called before the first frame update
    void Start()
    {
        // Layer 6 objects pass through each other; this applies globally, so every instance sets
        // the same rule.
        Physics2D.IgnoreLayerCollision(6,6); 
        m = GameObject.Find("Manager").GetComponent<Manager>();
        agent = GetComponent<NavMeshAgent>();
        agent.updateRotation = false; // turn off, so it doesn't rotate on the z axis
        agent.updateUpAxis = false; // otherwise it tries to rotate on the y axis, which is wrong
    }

    // Update is called once per frame
    void Update()
    {
        //if at target, get a new target
        if (agent != null && agent.remainingDistance <= agent.stoppingDistance){
            //get and check random position
            Vector2 loc = RandomPosition();
            NavMeshPath path = new NavMeshPath();
            // Only paths the agent can compute are accepted; otherwise a new point is tried next
            // frame.
            if (agent.CalculatePath(loc, path)){
                agent.SetDestination(loc); //update destination
                Debug.Log(loc.ToString());
            }

        }
        

        // Every instance casts its own ray, and only the one whose own collider was hit reacts.
        if(Input.GetMouseButtonDown(0))
        {
            //Casts ray from mouse position
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D rayHit = Physics2D.Raycast(ray.origin, ray.direction, Mathf.Infinity);
            
            //If object hit is the object script is attached to, destroy object
            if(rayHit.collider != null && rayHit.collider.gameObject == gameObject && m.isplaying)
            {
                Instantiate(explosoin, transform.position, transform.rotation);
                GameObject.Find("Manager").GetComponent<Manager>().RoachKilled();
                Destroy(gameObject);
            }
        }
    }
    void SetDestination(GameObject target)
    {
        float radius = .0001f; //inside any wall
        Vector3 loc = target.transform.position + (Vector3)(radius * Random.insideUnitCircle);
        agent.SetDestination(loc);
    }
    Vector2 RandomPosition(){
        Vector2 result = Vector3.zero; //return value
        Vector2 rand = Random.insideUnitCircle * radius; //random offset within radius
        //move target point relative to position
        rand += new Vector2(transform.position.x, transform.position.y);
        NavMeshHit hit;
        //check if target point is on NavMesh
        if (NavMesh.SamplePosition(rand, out hit, radius, 1)){
            result = rand;
        } 
        return result;
    }
    public void Stop(){
        // Toggles, so each call alternately pauses and resumes the agent.
        agent.isStopped = !agent.isStopped;
    }
}
