/*
 * Runs one timed round: each frame a cursor object follows the mouse in world space and, while
 * isplaying, the timer counts down. RoachKilled adds score and ends the round with the win menu at
 * zero roaches, a timeout shows the lose menu, and replay and Menu reset state and reload a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class Manager : MonoBehaviour
{
    public GameObject cursor;
    public GameObject winmenu;
    public GameObject losemenu;
    public GameObject timer;
    public int maxorderinlayer;
    public int roachcount = 6;
    public bool isplaying = true;
    /// <summary>
    /// Seconds left in the round; the display starts at 5 because the fraction is cut off.
    /// </summary>
    private float time = 5.1f;
    private float score;


    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;
        winmenu.SetActive(false);
        losemenu.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 mousePos= new Vector2(Input.mousePosition.x,Input.mousePosition.y);
        Vector3 cursorPos = Camera.main.ScreenToWorldPoint(mousePos);
        cursorPos.z = 0; 
        cursor.transform.position = cursorPos;
        if(isplaying){
            time -= Time.deltaTime;
            // Subtracting the fractional part shows whole seconds, so 3.72 is shown as 3.
            timer.GetComponent<Text>().text = (time - time%1).ToString();
        }
        if(time <= 0)
        {
            Cursor.visible = true;
            losemenu.SetActive(true);
            losemenu.transform.Find("Score").GetComponent<Text>().text = "Score: " + score.ToString();
            isplaying = false;
        }
    }
    public void RoachKilled()
    {
        roachcount--;
        // Faster kills score more: a kill with 2.5 seconds left adds 250.
        score += 100 * time;
        if(roachcount <= 0){
            Cursor.visible = true;
            winmenu.transform.Find("Score").GetComponent<Text>().text = "Score: " + score.ToString();
            winmenu.SetActive(true);
            isplaying = false;
        }
    }
    public void replay()
    {
        Cursor.visible = false;
        isplaying = true;
        score = 0;
        SceneManager.LoadScene("SampleScene");
    }
    public void Menu()
    {
        isplaying = true;
        score = 0;
        SceneManager.LoadScene("MainMenu");
    }
}
