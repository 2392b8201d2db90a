/*
 * Runs a timed cooking scene: thirteen pieces ride a conveyor into place, and then the player taps
 * through a fixed order of buttons. Start chains DOTween animations so that the last piece to land
 * unlocks the first button. The bool flags act as locks, where false means that step is armed.
 * Each step re-locks itself when tapped and unlocks the next one from a tween callback. The order
 * is oil on, oil off, heater on, heater off, and then Next, which loads Scene8.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Scene7 : MonoBehaviour
{
    /// <summary>
    /// While true, Update turns the wheel each frame. The last conveyor piece's landing callback
    /// clears it.
    /// </summary>
    bool isTableWeheelMove = true;
    bool isMouseDown = false;
    /// <summary>
    /// All four step flags start true so that no button responds until the conveyor sequence ends.
    /// </summary>
    bool isOilBtnOff = true;
    bool isOilBtnOn = true;
    bool isHeaterBtnOff = true;
    bool isHeaterBtnOn = true;
    public GameObject btnOff;
    public GameObject btnOn;
    public GameObject btnNext;
    public GameObject heaterBtnOff;
    public GameObject heaterBtnOn;

    // Use this for initialization
    void Start()
    {
        Camera.main.aspect = 1.5f;
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BannerBottom);
        GameObject.Find("conveyer-belt").GetComponent<AudioSource>().Play();
        // Each piece gets two tweens at once. The X tween starts after delay d, and the full move
        // starts at d+4 for 0.5 s. When the 5 s X tween completes, the piece heads to its final
        // spot. For p1, d is 0: it lands between 5 and 8 s.
        GameObject.Find("p1").transform.DOLocalMove(new Vector3(-0.51f, -2.71f, 0f), 0.5f).SetDelay(4);
        GameObject.Find("p1").transform.DOLocalMoveX(-0.82f, 5f).OnComplete(() =>
        {
            GameObject.Find("p1").transform.DOLocalMove(new Vector3(3.79f, -2.68f, 0f), 3f);
        });
        // Pieces p2 to p10 are staggered in 2 s steps. The move delay is always 4 more than the X
        // delay.
        GameObject.Find("p2").transform.DOLocalMove(new Vector3(-0.51f, -2.71f, 0f), 0.5f).SetDelay(6);
        GameObject.Find("p2").transform.DOLocalMoveX(-0.82f, 5f).SetDelay(2).OnComplete(() =>
        {
            GameObject.Find("p2").transform.DOLocalMove(new Vector3(3.02f, -2.85f, 0f), 3f);
        });
        GameObject.Find("p3").transform.DOLocalMove(new Vector3(-0.51f, -2.71f, 0f), 0.5f).SetDelay(8);
        GameObject.Find("p3").transform.DOLocalMoveX(-0.82f, 5f).SetDelay(4).OnComplete(() =>
        {
            GameObject.Find("p3").transform.DOLocalMove(new Vector3(3.68f, -2.41f, 0f), 3f);
        });
        GameObject.Find("p4").transform.DOLocalMove(new Vector3(-0.51f, -2.71f, 0f), 0.5f).SetDelay(10);
        GameObject.Find("p4").transform.DOLocalMoveX(-0.65f, 5f).SetDelay(6).OnComplete(() =>
        {
            GameObject.Find("p4").transform.DOLocalMove(new Vector3(2.96f, -2.52f, 0f), 3f);
        });
        GameObject.Find("p5").transform.DOLocalMove(new Vector3(-0.51f, -2.71f, 0f), 0.5f).SetDelay(12);
        GameObject.Find("p5").transform.DOLocalMoveX(-0.65f, 5f).SetDelay(8).OnComplete(() =>
        {
            GameObject.Find("p5").transform.DOLocalMove(new Vector3(2.06f, -2.8f, 0f), 3f);
        });
        GameObject.Find("p6").transform.DOLocalMove(new Vector3(-0.51f, -2.71f, 0f), 0.5f).SetDelay(14);
        GameObject.Find("p6").transform.DOLocalMoveX(-0.65f, 5f).SetDelay(10).OnComplete(() =>
        {
            GameObject.Find("p6").transform.DOLocalMove(new Vector3(1.18f, -2.82f, 0f), 3f);
        });
        GameObject.Find("p7").transform.DOLocalMove(new Vector3(-0.51f, -2.71f, 0f), 0.5f).SetDelay(16);
        GameObject.Find("p7").transform.DOLocalMoveX(-0.65f, 5f).SetDelay(12).OnComplete(() =>
        {
            GameObject.Find("p7").transform.DOLocalMove(new Vector3(1.89f, -2.46f, 0f), 3f);
        });
        GameObject.Find("p8").transform.DOLocalMove(new Vector3(-0.51f, -2.71f, 0f), 0.5f).SetDelay(18);
        GameObject.Find("p8").transform.DOLocalMoveX(-0.65f, 5f).SetDelay(14).OnComplete(() =>
        {
            GameObject.Find("p8").transform.DOLocalMove(new Vector3(1.1f, -2.48f, 0f), 3f);
        });
        GameObject.Find("p9").transform.DOLocalMove(new Vector3(-0.51f, -2.71f, 0f), 0.5f).SetDelay(20);
        GameObject.Find("p9").transform.DOLocalMoveX(-0.65f, 5f).SetDelay(16).OnComplete(() =>
        {
            GameObject.Find("p9").transform.DOLocalMove(new Vector3(0.27f, -2.76f, 0f), 3f);
        });
        GameObject.Find("p10").transform.DOLocalMove(new Vector3(-0.51f, -2.71f, 0f), 0.5f).SetDelay(22);
        GameObject.Find("p10").transform.DOLocalMoveX(-0.65f, 5f).SetDelay(18).OnComplete(() =>
        {
            GameObject.Find("p10").transform.DOLocalMove(new Vector3(-0.63f, -2.84f, 0f), 1f);
        });
        // From p11 the stagger restarts at 22, 24 and 26 s, and the last final moves vary in
        // length.
        GameObject.Find("p11").transform.DOLocalMove(new Vector3(-0.51f, -2.71f, 0f), 0.5f).SetDelay(26);
        GameObject.Find("p11").transform.DOLocalMoveX(-0.82f, 5f).SetDelay(22).OnComplete(() =>
        {
            GameObject.Find("p11").transform.DOLocalMove(new Vector3(0.08f, -2.44f, 0f), 2f);
        });
        GameObject.Find("p12").transform.DOLocalMove(new Vector3(-0.51f, -2.71f, 0f), 0.5f).SetDelay(28);
        GameObject.Find("p12").transform.DOLocalMoveX(-0.65f, 5f).SetDelay(24).OnComplete(() =>
        {
            GameObject.Find("p12").transform.DOLocalMove(new Vector3(-0.63f, -2.47f, 0f), 1f);
        });
        // p13 is the last to land, at 26 + 5 + 3 = 34 s. Its nested callback ends the conveyor
        // phase.
        GameObject.Find("p13").transform.DOLocalMove(new Vector3(-0.51f, -2.71f, 0f), 0.5f).SetDelay(30);
        GameObject.Find("p13").transform.DOLocalMoveX(-0.65f, 5f).SetDelay(26).OnComplete(() =>
        {
            GameObject.Find("p13").transform.DOLocalMove(new Vector3(-0.01f, -2.82f, 0f), 3f).OnComplete(() =>
            {
                GameObject.Find("line").GetComponent<cloudMove>().enabled = false;
                GameObject.Find("line2").GetComponent<cloudMove>().enabled = false;
                GameObject.Find("line3").GetComponent<cloudMove>().enabled = false;
                GameObject.Find("line4").GetComponent<cloudMove>().enabled = false;
                GameObject.Find("line5").GetComponent<cloudMove>().enabled = false;
                GameObject.Find("line6").GetComponent<cloudMove>().enabled = false;
                GameObject.Find("line7").GetComponent<cloudMove>().enabled = false;
                GameObject.Find("indication-hand").GetComponent<SpriteRenderer>().enabled = true;
                // Stopping the wheel and clearing isOilBtnOff happen together, which arms the
                // first button only once everything has landed.
                isTableWeheelMove = false;
                isOilBtnOff = false;
                GameObject.Find("conveyer-belt").GetComponent<AudioSource>().Stop();
            });
        });
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held, so this can run more than once before the
        // level changes.
        if (Input.GetKey(KeyCode.Escape))
        {
            Destroy(GameObject.Find("bgSound"));
            Application.LoadLevel("MainScene");
        }
        if (isTableWeheelMove)
        {
            // The wheel subtracts 3 degrees of Z per frame, so its speed depends on the frame
            // rate.
            GameObject.Find("wheel").transform.rotation = Quaternion.Euler(GameObject.Find("wheel").transform.rotation.eulerAngles.x, GameObject.Find("wheel").transform.rotation.eulerAngles.y, GameObject.Find("wheel").transform.rotation.eulerAngles.z - 3);
        }
        // These are the mouse press, hold and release handlers. Only the press handler acts on the
        // scene.
        if (Input.GetMouseButtonDown(0))
        {
            isMouseDown = true;
            onTouchBegan();
        }
        if (isMouseDown)
        {
            onTouchMoved();
        }
        if (Input.GetMouseButtonUp(0))
        {
            isMouseDown = false;
            onTouchEnded();
        }
    }

    /// <summary>
    /// All five checks run in sequence on every press. A single tap fires at most one step, because
    /// each later step needs a flag that only a tween callback clears. The result is always true.
    /// </summary>
    bool onTouchBegan()
    {
        // The screen point is converted to world space, and z is zeroed so that Bounds.Contains
        // compares it in the sprites' plane.
        Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        touchPosition.z = 0f;
        // This is the first step. It needs isOilBtnOff cleared by p13's landing. The hand term is
        // Unity's implicit bool on the component, so it tests that the component exists, not
        // whether it is shown.
        if (btnOff.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition) && !isOilBtnOff && GameObject.Find("indication-hand").GetComponent<SpriteRenderer>())
        {
            isOilBtnOff = true;
            GameObject.Find("Gud").transform.position = touchPosition;
            GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
            GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
            GameObject.Find("water-fall-sound").GetComponent<AudioSource>().Play();
            btnOff.GetComponent<SpriteRenderer>().enabled = false;
            btnOn.GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("indication-hand").GetComponent<SpriteRenderer>().enabled = false;
            // The hand is hidden and moved to its next hint spot while the oil animation runs.
            GameObject.Find("indication-hand").transform.position = new Vector3(4.21f, 0.15f, 0);
            // The pour grows in 1 s and the oil fills in 5 s. Only then is the hand shown again
            // and isOilBtnOn cleared, which arms the off button about 6 s after the tap.
            GameObject.Find("oil-falling").transform.DOScaleY(1f, 1f).OnComplete(() =>
            {
                GameObject.Find("oil").transform.DOScale(1f, 5f).OnComplete(() =>
                {
                    GameObject.Find("indication-hand").GetComponent<SpriteRenderer>().enabled = true;
                    isOilBtnOn = false;
                });
            });
        }
        // isOilBtnOff must already be true, which is set by the previous step, so this cannot fire
        // before the pour starts.
        if (btnOn.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition) && isOilBtnOff && !isOilBtnOn && GameObject.Find("indication-hand").GetComponent<SpriteRenderer>())
        {
            isOilBtnOn = true;
            GameObject.Find("Gud").transform.position = touchPosition;
            GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
            GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
            GameObject.Find("water-fall-sound").GetComponent<AudioSource>().Stop();
            btnOff.GetComponent<SpriteRenderer>().enabled = true;
            btnOn.GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("indication-hand").GetComponent<SpriteRenderer>().enabled = false;
            // The pour shrinks over 0.5 s, and its callback starts the heater button's animator
            // and arms the heater step.
            GameObject.Find("oil-falling").transform.DOScaleY(0f, 0.5f).OnComplete(() =>
            {
                heaterBtnOff.GetComponent<Animator>().enabled = true;
                isHeaterBtnOff = false;
            });
        }
        // The heater step requires isOilBtnOn to be true, meaning the oil was already turned off.
        if (heaterBtnOff.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition) && isOilBtnOn && !isHeaterBtnOff)
        {
            isHeaterBtnOff = true;
            GameObject.Find("Gud").transform.position = touchPosition;
            GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
            GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
            GameObject.Find("fryingSound").GetComponent<AudioSource>().Play();
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
            heaterBtnOff.GetComponent<SpriteRenderer>().enabled = false;
            heaterBtnOff.GetComponent<Animator>().enabled = false;
            heaterBtnOn.GetComponent<SpriteRenderer>().enabled = true;
            // The light takes 7 s to reach white. Its callback animates the second heater button,
            // starts the steam and arms the final heater step. The light-spring fade runs
            // alongside it over 5 s.
            GameObject.Find("light").GetComponent<SpriteRenderer>().DOColor(new Color32(255, 255, 255, 255), 7f).OnComplete(() =>
            {
                heaterBtnOn.GetComponent<Animator>().enabled = true;
                GameObject.Find("Steam").GetComponent<ParticleSystem>().Play();
                isHeaterBtnOn = false;
            });
            GameObject.Find("light-spring").GetComponent<SpriteRenderer>().DOFade(1f, 5f);
        }
        // The animator check adds a second gate. It only becomes enabled in the same callback that
        // clears isHeaterBtnOn.
        if (heaterBtnOn.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition) && heaterBtnOn.GetComponent<Animator>().enabled && isHeaterBtnOff && !isHeaterBtnOn)
        {
            isHeaterBtnOn = true;
            GameObject.Find("Steam").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("Gud").transform.position = touchPosition;
            GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
            GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
            GameObject.Find("fryingSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
            heaterBtnOn.GetComponent<Animator>().enabled = false;
            GameObject.Find("light").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("light-spring").GetComponent<SpriteRenderer>().DOFade(0f, 5f);
            // Showing Next is the only thing that arms the last check. That check tests the
            // renderer's enabled flag rather than a bool field.
            btnNext.GetComponent<SpriteRenderer>().enabled = true;
        }
        // This check has no lock flag, so each tap on the visible Next button schedules another
        // delayed load.
        if (btnNext.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition) && btnNext.GetComponent<SpriteRenderer>().enabled)
        {
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
            // The 1.5 s delay lets the click and sparkle sounds play before the scene changes.
            Invoke("goToNextScene", 1.5f);
            GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
        }
        return true;
    }

    void goToNextScene()
    {
        // Single mode unloads this scene when Scene8 loads.
        SceneManager.LoadScene("Scene8", LoadSceneMode.Single);
    }

    void onTouchMoved()
    {
        // This repeats the press handler's conversion to a world point on the sprites' z = 0
        // plane, but the result is not used by anything here.
        Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        touchPosition.z = 0f;
    }
    void onTouchEnded()
    {
        // This converts the release point the same way, and nothing acts on the result.
        Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        touchPosition.z = 0f;
    }
}
