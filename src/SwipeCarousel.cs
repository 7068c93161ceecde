/*
 * Turns horizontal drags of the primary mouse button or touch into carousel steps on MenuScr. A
 * press records the start point, and each held frame measures how far the pointer has moved. Once
 * that distance exceeds Sensivity, one step is taken left or right and clicks are blocked. Release
 * re-enables clicks after 0.4 seconds and shows TuochModule again.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwipeCarousel : MonoBehaviour
{
    /// <summary>
    /// This is the drag distance, in screen pixels, that the pointer must pass before a step is
    /// taken.
    /// </summary>
    public float Sensivity;
    public int StepLenght;
    public MenuScript MenuScr;
    private float StartX;
    private float NowX;
    private float StartY;
    private float NowY;
    private float dragOffsetX;
    private bool Calculate;
    private GameObject starty;
    public GameObject TuochModule;
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Input is polled once per frame, so every press and release is seen.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            StartX = Input.mousePosition.x;
            StartY = Input.mousePosition.y;
            Calculate = true;
        }
        // Release is checked before the held branch. On the release frame GetMouseButton is false,
        // so the cleared offset stays zero.
        if (Input.GetMouseButtonUp(0))
        {
            Calculate = false;
            // CanClick is called by name, so renaming it breaks this line. Until it fires,
            // canClick keeps the false value a swipe set.
            Invoke("CanClick", 0.4f);
            TuochModule.SetActive(true);
            dragOffsetX = 0;
        }
        if (Input.GetMouseButton(0) && Calculate)
        {
            NowX = Input.mousePosition.x;
            NowY = Input.mousePosition.y;
            // The value is positive when the pointer moves left: start 300 and now 240 give 60,
            // which with Sensivity 50 triggers OnRightSelecterMove.
            dragOffsetX = StartX - NowX;
        }
        if (dragOffsetX > Sensivity)
        {
            MenuScr.OnRightSelecterMove();
            // Zeroing the offset after a step means this frame takes only one step.
            dragOffsetX = 0;
            MenuScr.canClick = false;
            // TuochModule is hidden only in the location and player selection menus, but release
            // shows it again in every state.
            if (MenuScript.Instance.state == MenuScript.MenuState.LocationSelect || MenuScript.Instance.state == MenuScript.MenuState.PlayerSelect)
            {
                TuochModule.SetActive(false);
            }
        }
        if (dragOffsetX < -Sensivity)
        {
            MenuScr.OnLeftSelecterMove();
            dragOffsetX = 0;
            MenuScr.canClick = false;
            if (MenuScript.Instance.state == MenuScript.MenuState.LocationSelect || MenuScript.Instance.state == MenuScript.MenuState.PlayerSelect)
            {
                TuochModule.SetActive(false);
            }
        }
    }
    public void CanClick()
    {
        MenuScr.canClick = true;
    }
}
