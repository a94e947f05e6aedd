/*
 * Handles the level exit and the ending through a trigger. When a Player-tagged object enters
 * outside ThirdScene, the Black overlay's "_Mask" texture scale grows each frame from 1 toward
 * 100, and the next scene loads once it passes 90. In ThirdScene the player is hidden, LastPlayer
 * is shown and Mover is disabled; after EndTime seconds the same mask growth runs and then shows
 * EndPanel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Pass : MonoBehaviour
{
    public bool inPass;
    public Vector2 scale;
    public bool Big;
    public float scaleX;
    /// <summary>
    /// Lerp fraction applied once per frame, not scaled by time: at 0.1 the scale goes 1 → 10.9 →
    /// 19.81 and passes 90 after 22 frames.
    /// </summary>
    public float sishu;
    public float offsetX;

    public float tx;
    public float r;

    public bool ifStart;
    public GameObject Black;

    public bool inEndPass;
    public float EndTime;
    public float EndTimer;
    public GameObject Player1;
    public GameObject EndPanel;
    public GameObject MainCamera;
    public Vector3 lastPosition;
    public bool ShowBlack;
    public GameObject Phone;
    // Start is called before the first frame update
    void Start()
    {
        inPass = false;
        Big = true;
        sishu = 0.1f;
        tx = 20.48f;
        r = 10f;
        ifStart = false;
        // Black starts at zero scale and is enlarged only when a transition begins.
        Black.transform.localScale = new Vector3(0, 0, 0);

        inEndPass = false;
        // Seconds the ending waits, drifting the player toward lastPosition, before the mask
        // grows.
        EndTime = 10f;
        EndTimer = 0;

        if (SceneManager.GetActiveScene().name == "ThirdScene")
        {
           lastPosition=GameObject.Find("LastCameraPosition").transform.position;
        }
        ShowBlack = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (inPass&&!inEndPass)
        {
            // The scale and offset are read back from the material, so the material holds the
            // animation state from one frame to the next.
            scale = Black.GetComponent<Renderer>().material.GetTextureScale("_Mask");
            offsetX = Black.GetComponent<Renderer>().material.GetTextureOffset("_Mask").x;
            scaleX = scale.x;
            if (scale.x > 90)
            {
                Black.GetComponent<Renderer>().material.SetTextureOffset("_Mask", new Vector2(0f, 0f));
                // inPass stays true, so this branch repeats every frame until the scene changes.
                LoadNext();
            }
            else
            {
                scaleX = Mathf.Lerp(scaleX, 100, sishu);
                // An offset of -(s-1)/2 keeps the mask centred: uv·s + offset maps 0.5 to 0.5, so
                // at scale 10.9 the offset is -4.95.
                offsetX = -(scaleX - 1f) / 2;
                Black.GetComponent<Renderer>().material.SetTextureOffset("_Mask", new Vector2(offsetX, offsetX));
                Black.GetComponent<Renderer>().material.SetTextureScale("_Mask", new Vector2(scaleX, scaleX));
            }
        }
        else if(inEndPass)
        {
            EndTimer += Time.deltaTime;
            // Called every frame of the ending: Initialization resets the player's animator and
            // flags, and disabling the component stops its Update from moving the player.
            Player1.gameObject.GetComponent<Mover>().Initialization();
            Player1.gameObject.GetComponent<Mover>().enabled = false;
            if (EndTimer > EndTime)
            {
                
                if (!ShowBlack)
                {
                    ShowBlack = true;
                    // ShowBlack makes the overlay enlarge once, on the first frame past EndTime.
                    Black.transform.localScale = new Vector3(4f, 4.0f, 4f);
                }
                scale = Black.GetComponent<Renderer>().material.GetTextureScale("_Mask");
                offsetX = Black.GetComponent<Renderer>().material.GetTextureOffset("_Mask").x;
                scaleX = scale.x;
                if (scale.x > 90)
                {
                    Black.GetComponent<Renderer>().material.SetTextureOffset("_Mask", new Vector2(0f, 0f));
                    EndPanel.SetActive(true);
                    
                    
                }
                else
                {
                    scaleX = Mathf.Lerp(scaleX, 100, sishu);
                    offsetX = -(scaleX - 1f) / 2;
                    Black.GetComponent<Renderer>().material.SetTextureOffset("_Mask", new Vector2(offsetX, offsetX));
                    Black.GetComponent<Renderer>().material.SetTextureScale("_Mask", new Vector2(scaleX, scaleX));
                }
            }
            else
            {
                // Lerp by Time.deltaTime: at 0.02 s the player closes 2% of its remaining distance
                // to lastPosition each frame, slowing as it nears; z is kept.
                Player1.transform.position = new Vector3(Mathf.Lerp(Player1.transform.position.x, lastPosition.x, Time.deltaTime), Mathf.Lerp(Player1.transform.position.y, lastPosition.y, Time.deltaTime), Player1.transform.position.z);
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            if(SceneManager.GetActiveScene().name == "ThirdScene")
            {
                inEndPass = true;
                inPass = false;
                // The player is shrunk to zero scale rather than deactivated; LastPlayer, found by
                // name, is shown at half scale, and the camera zooms out to size 8.
                other.transform.localScale = new Vector3(0, 0, 0);
                GameObject.Find("LastPlayer").transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                MainCamera.GetComponent<Camera>().orthographicSize = 8;
                GameObject.Find("Phone").SetActive(false);
            }
            else
            {
                inPass = true;
                Black.transform.localScale = new Vector3(4f, 4.0f, 4f);

                // Scale 1 with offset 0 shows the mask at its plain size before Update begins
                // growing it.
                scaleX = 1;
                offsetX = 0;
                Black.GetComponent<Renderer>().material.SetTextureOffset("_Mask", new Vector2(offsetX, offsetX));
                Black.GetComponent<Renderer>().material.SetTextureScale("_Mask", new Vector2(scaleX, scaleX));

            }
        }
    }

    /// <summary>
    /// Loads build index 1 from FirstScene and 2 from SecondScene; any other scene name loads
    /// nothing.
    /// </summary>
    private void LoadNext()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        string sceneName = currentScene.name;
        switch (sceneName)
        {
            case "FirstScene":
                SceneManager.LoadScene(1);
                break;
            case "SecondScene":
                SceneManager.LoadScene(2);
                break;
        }
    }
}
