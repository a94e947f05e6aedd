using UnityEngine;

/// <summary>
/// Toggles pause with Escape, keeping the canvas and timeScale in step.
/// </summary>
public class Ecs : MonoBehaviour
{
    public GameObject PauseCanvas;

    public GameObject MainMenu;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {    
        //如果按下键盘Esc键
        if (Input.GetKeyDown(KeyCode.Escape) && (!MainMenu.activeSelf))
        {
            //如果Pause界面被激活
            if (PauseCanvas.activeSelf)
            {
                //取消Pause界面激活状态
                PauseCanvas.SetActive(false);
                Time.timeScale = 1f;
            }
            else
            //如果Pause界面取消激活状态
            {
                //激活Pause界面
                PauseCanvas.SetActive(true);
                //游戏运行速度设置为0
                Time.timeScale = 0f;
            }
        }
    }
}
