using UnityEngine;

public class explosion : MonoBehaviour
{
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        //set explosion to be in front of roaches
        Manager m = GameObject.Find("Manager").GetComponent<Manager>();
        SpriteRenderer renderer = GetComponent<SpriteRenderer>();
        // The shared counter rises with every explosion, so each new one draws above all earlier
        // ones.
        m.maxorderinlayer++;
        renderer.sortingOrder = m.maxorderinlayer;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // The explosion object stays for 2.2 seconds, then destroys itself.
        if(timer > 2.2f){
            Destroy(gameObject);
        }
    }
}
