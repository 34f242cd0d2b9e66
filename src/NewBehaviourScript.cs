using UnityEngine;
using UnityEngine.SceneManagement;

public class NewBehaviourScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Starts the game scene; the name must match a scene included in the build settings.
    /// </summary>
    public void begin()
    {
        SceneManager.LoadScene("SampleScene");
    }
}
