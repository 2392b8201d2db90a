/*
 * Stages a two-basket loading scene in Unity, driven by DOTween animations, timed Invoke calls and
 * per-frame pointer polling. Start drives the cart in and slides the first basket under the
 * conveyor, whose fill animation runs alongside the looping potato tweens. Each filled basket
 * becomes draggable, and dropping it on the indication2 marker parents it to the cart. Dropping
 * the first basket brings in and fills the second, and dropping the second drives the cart away
 * and shows the next button. The paired Selected and Used flags on each basket gate every step of
 * this, so they must be set in that order.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Scene2 : MonoBehaviour
{
    /// <summary>
    /// Set on the frame the primary button goes down and cleared on the frame it goes up, so
    /// onTouchMoved runs on every frame in between.
    /// </summary>
    bool isMouseDown = false;
    /// <summary>
    /// isWeelMove spins the cart's front and back wheels and starts true; isTableWeheelMove spins
    /// the conveyor wheel and starts false until a basket reaches the belt.
    /// </summary>
    public bool isWeelMove = true, isTableWeheelMove;

    public GameObject basket1;
    public GameObject basket2;
    /// <summary>
    /// Both flags start true so that onTouchBegan and onTouchMoved ignore basket1 until its fill
    /// completes and clears them; Used true then means the basket is locked, either not yet filled
    /// or already dropped.
    /// </summary>
    public bool basket1Selected=true,basket1Used=true;
    /// <summary>
    /// Same scheme as basket1, but these are cleared only when basket2's own fill finishes, which
    /// first needs basket1 to be dropped.
    /// </summary>
    public bool basket2Selected=true,basket2Used=true;

    public GameObject btnNext;
    /// <summary>
    /// Local position of the basket picked up most recently; onTouchEnded snaps back to it. One
    /// field is enough because only one basket is ever unlocked at a time.
    /// </summary>
    private Vector3 savedPosition;

    void Start()
    {
        // Forces a 3:2 aspect ratio, so the hard-coded world positions below line up the same way
        // on any screen.
        Camera.main.aspect = 1.5f;

        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.bottom);

        GameObject.Find("cart moving").GetComponent<AudioSource>().Play();

        // The cart body slides to x = 1.4 over 5 seconds; the wheels already stop at 4.5 seconds
        // through stopAnimation.
        GameObject.Find("body").transform.DOMoveX(1.4f, 5f).OnComplete(() =>
        {
            GameObject.Find("body").GetComponent<Animator>().enabled = false;

            GameObject.Find("cart moving").GetComponent<AudioSource>().Stop();
        });

        // When basket1 arrives at x = -0.66 after 2.5 seconds, the conveyor starts: the wheel
        // spins, the seven line objects get their cloudMove enabled, and the belt sound plays.
        basket1.transform.DOMoveX(-0.66f, 2.5f).SetEase(Ease.Flash).OnComplete(() =>
        {
            isTableWeheelMove = true;

            GameObject.Find("line").GetComponent<cloudMove>().enabled = true;
            GameObject.Find("line2").GetComponent<cloudMove>().enabled = true;
            GameObject.Find("line3").GetComponent<cloudMove>().enabled = true;
            GameObject.Find("line4").GetComponent<cloudMove>().enabled = true;
            GameObject.Find("line5").GetComponent<cloudMove>().enabled = true;
            GameObject.Find("line6").GetComponent<cloudMove>().enabled = true;
            GameObject.Find("line7").GetComponent<cloudMove>().enabled = true;

            GameObject.Find("conveyer-belt").GetComponent<AudioSource>().Play();

            // The basket contents rise over 13 seconds; that tween's completion, not the potato
            // tweens, decides when the conveyor stops and basket1 can be dragged.
            GameObject.Find("basket1Patatos").transform.DOLocalMoveY(0.13f, 13f).OnComplete(()=> {

                GameObject.Find("conveyer-belt").GetComponent<AudioSource>().Stop();

                GameObject.Find("line").GetComponent<cloudMove>().enabled = false;
                GameObject.Find("line2").GetComponent<cloudMove>().enabled = false;
                GameObject.Find("line3").GetComponent<cloudMove>().enabled = false;
                GameObject.Find("line4").GetComponent<cloudMove>().enabled = false;
                GameObject.Find("line5").GetComponent<cloudMove>().enabled = false;
                GameObject.Find("line6").GetComponent<cloudMove>().enabled = false;
                GameObject.Find("line7").GetComponent<cloudMove>().enabled = false;

                GameObject.Find("indication1").GetComponent<SpriteRenderer>().enabled = true;
                // Clearing both flags unlocks basket1 for pointer input; the indication1 sprite
                // shown just above marks it.
                basket1Selected = false;
                basket1Used = false;
                // The conveyor wheel keeps turning for 0.3 seconds after the belt stops.
                Invoke("stopWheel",0.3f);
            });

            // Starts the six potatoes; their staggered delays of 0 to 5 seconds space them out
            // along the belt.
            movePatato1();
            movePatato2();
            movePatato3();
            movePatato4();
            movePatato5();
            movePatato6();

        });

        // Fires 0.5 seconds before the 5-second cart tween ends.
        Invoke("stopAnimation", 4.5f);
    }

    void stopAnimation()
    {
        isWeelMove = false;
    }
    void stopWheel()
    {
        isTableWeheelMove = false;
    }

    /// <summary>
    /// Moves the potato along the belt to x = -2.05 in 2 seconds, then jumps it once (height 0.5, 2
    /// seconds) to (-0.31, -3.44). It then teleports back to its start point (-5.46, -0.89) so the
    /// next pass can reuse it.
    /// </summary>
    void movePatato1()
    {
        GameObject.Find("patato1").transform.DOMoveX(-2.05f, 2f).OnComplete(() =>
        {
            // sortingOrder 6 for the jump and 8 afterwards changes which sprites the potato is
            // drawn over during and after the drop.
            GameObject.Find("patato1").GetComponent<SpriteRenderer>().sortingOrder = 6;
            GameObject.Find("patato1").transform.DOJump(new Vector3(-0.31f, -3.44f, 0), 0.5f, 1, 2f).OnComplete(() =>
            {
                GameObject.Find("patato1").GetComponent<SpriteRenderer>().sortingOrder = 8;
                GameObject.Find("patato1").transform.position = new Vector3(-5.46f, -0.89f, 0);
                GameObject.Find("seed_droping-sound").GetComponent<AudioSource>().Play();
            });
        });
    }
    /// <summary>
    /// Identical to movePatato1 except for a 1-second SetDelay; patatos 3, 4 and 5 use 2, 3 and 4
    /// seconds.
    /// </summary>
    void movePatato2()
    {
        GameObject.Find("patato2").transform.DOMoveX(-2.05f, 2f).SetDelay(1f).OnComplete(() =>
        {
            GameObject.Find("patato2").GetComponent<SpriteRenderer>().sortingOrder = 6;
            GameObject.Find("patato2").transform.DOJump(new Vector3(-0.31f, -3.44f, 0), 0.5f, 1, 2f).OnComplete(() =>
            {
                GameObject.Find("patato2").GetComponent<SpriteRenderer>().sortingOrder = 8;
                GameObject.Find("patato2").transform.position = new Vector3(-5.46f, -0.89f, 0);
                GameObject.Find("seed_droping-sound").GetComponent<AudioSource>().Play();
            });
        });
    }
    void movePatato3()
    {
        GameObject.Find("patato3").transform.DOMoveX(-2.05f, 2f).SetDelay(2f).OnComplete(() =>
        {
            GameObject.Find("patato3").GetComponent<SpriteRenderer>().sortingOrder = 6;
            GameObject.Find("patato3").transform.DOJump(new Vector3(-0.31f, -3.44f, 0), 0.5f, 1, 2f).OnComplete(() =>
            {
                GameObject.Find("patato3").GetComponent<SpriteRenderer>().sortingOrder = 8;
                GameObject.Find("patato3").transform.position = new Vector3(-5.46f, -0.89f, 0);
                GameObject.Find("seed_droping-sound").GetComponent<AudioSource>().Play();
            });
        });
    }
    void movePatato4()
    {
        GameObject.Find("patato4").transform.DOMoveX(-2.05f, 2f).SetDelay(3f).OnComplete(() =>
        {
            GameObject.Find("patato4").GetComponent<SpriteRenderer>().sortingOrder = 6;
            GameObject.Find("patato4").transform.DOJump(new Vector3(-0.31f, -3.44f, 0), 0.5f, 1, 2f).OnComplete(() =>
            {
                GameObject.Find("patato4").GetComponent<SpriteRenderer>().sortingOrder = 8;
                GameObject.Find("patato4").transform.position = new Vector3(-5.46f, -0.89f, 0);
                GameObject.Find("seed_droping-sound").GetComponent<AudioSource>().Play();
            });
        });
    }
    void movePatato5()
    {
        GameObject.Find("patato5").transform.DOMoveX(-2.05f, 2f).SetDelay(4f).OnComplete(() =>
        {
            GameObject.Find("patato5").GetComponent<SpriteRenderer>().sortingOrder = 6;
            GameObject.Find("patato5").transform.DOJump(new Vector3(-0.31f, -3.44f, 0), 0.5f, 1, 2f).OnComplete(() =>
            {
                GameObject.Find("patato5").GetComponent<SpriteRenderer>().sortingOrder = 8;
                GameObject.Find("patato5").transform.position = new Vector3(-5.46f, -0.89f, 0);
                GameObject.Find("seed_droping-sound").GetComponent<AudioSource>().Play();
            });
        });
    }
    /// <summary>
    /// The last potato also drives the repeat: 5 s delay + 2 s move means that at 7 seconds it
    /// restarts patatos 1 to 5 before its own jump, and it plays no drop sound.
    /// </summary>
    void movePatato6()
    {
        GameObject.Find("patato6").transform.DOMoveX(-2.05f, 2f).SetDelay(5f).OnComplete(() =>
        {
            // Only patatos 1 to 5 are restarted here; patato6 runs again only when a new basket
            // fill calls movePatato6.
            movePatato1();
            movePatato2();
            movePatato3();
            movePatato4();
            movePatato5();

            GameObject.Find("patato6").GetComponent<SpriteRenderer>().sortingOrder = 6;
            GameObject.Find("patato6").transform.DOJump(new Vector3(-0.31f, -3.44f, 0), 0.5f, 1, 2f).OnComplete(() =>
            {
                GameObject.Find("patato6").GetComponent<SpriteRenderer>().sortingOrder = 8;
                GameObject.Find("patato6").transform.position = new Vector3(-5.46f, -0.89f, 0);
            });
        });
    }

    /// <summary>
    /// Handles the exit key, the wheel spins and the mouse state machine, in that order, once per
    /// frame.
    /// </summary>
    void Update()
    {
        // GetKey rather than GetKeyDown, so holding Escape keeps firing until the level load takes
        // effect; destroying bgSound first keeps that object from carrying into MainScene.
        if (Input.GetKey(KeyCode.Escape))
        {
            Destroy(GameObject.Find("bgSound"));
            Application.LoadLevel("MainScene");
        }

        if (isTableWeheelMove)
        {
            // Subtracts 3 degrees per frame with no deltaTime, so the speed depends on frame rate:
            // at 60 fps that is 180 degrees per second.
            GameObject.Find("wheel").transform.rotation = Quaternion.Euler(GameObject.Find("wheel").transform.rotation.eulerAngles.x, GameObject.Find("wheel").transform.rotation.eulerAngles.y, GameObject.Find("wheel").transform.rotation.eulerAngles.z - 3f);
        }

        if (isWeelMove)
        {
            GameObject.Find("frontwheel").transform.rotation = Quaternion.Euler(GameObject.Find("frontwheel").transform.rotation.eulerAngles.x, GameObject.Find("frontwheel").transform.rotation.eulerAngles.y, GameObject.Find("frontwheel").transform.rotation.eulerAngles.z - 3f);
            GameObject.Find("Backwheel").transform.rotation = Quaternion.Euler(GameObject.Find("Backwheel").transform.rotation.eulerAngles.x, GameObject.Find("Backwheel").transform.rotation.eulerAngles.y, GameObject.Find("Backwheel").transform.rotation.eulerAngles.z - 3f);
        }

        // On the press frame, onTouchBegan and then onTouchMoved both run, so a drop can be
        // detected on the same frame a basket is picked up.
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
    /// Converts the pointer to world space with z = 0, so Bounds.Contains compares only x and y
    /// against the sprites. The return value is always true and Update ignores it.
    /// </summary>
    bool onTouchBegan()
    {
            Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            touchPosition.z = 0;

          // Hit test against the renderer's world bounds; a locked basket (Used true) is never
          // picked up.
          if (basket1.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition)&&!basket1Used)
        {
            basket1Selected = true;

            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();

            savedPosition = basket1.transform.localPosition;
            GameObject.Find("indication1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("indication2").GetComponent<SpriteRenderer>().enabled = true;
        }

        if (basket2.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition)&&!basket2Used)
        {
            basket2Selected = true;

            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();

            // savedPosition is local, matching how onTouchEnded restores it.
            savedPosition = basket2.transform.localPosition;

            GameObject.Find("indication1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("indication2").GetComponent<SpriteRenderer>().enabled = true;
            // Moves the drop marker to basket2's slot; onTouchMoved tests the basket against
            // indication2's position, so this also moves the drop target.
            GameObject.Find("indication2").transform.position = new Vector3(-3.1f, 0.67f, 0);
        }
        // The button counts only once its sprite is enabled, which happens when the cart finishes
        // leaving; the scene change waits 1.5 seconds.
        if (btnNext.GetComponent<SpriteRenderer>().bounds.Contains(touchPosition)&&btnNext.GetComponent<SpriteRenderer>().enabled)
        {
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
            Invoke("goToNextScene", 1.5f);
            GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
        }
        return true;
    }
    void goToNextScene()
    {
        SceneManager.LoadScene("Scene3");
    }
    /// <summary>
    /// Called every frame the button is held: drags the unlocked, selected basket to the pointer
    /// and checks whether its bounds reach the indication2 marker.
    /// </summary>
    void onTouchMoved()
    {
        Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        touchPosition.z = 0;

        if (basket1Selected&&!basket1Used)
        {
            basket1.transform.position = touchPosition;
            
            // The drop test uses the basket's current bounds, so any overlap with the marker point
            // counts as a hit.
            if (basket1.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("indication2").transform.position))
            {
                // Setting Used first locks the basket: later frames skip this block and
                // onTouchEnded will not snap it back.
                basket1Used = true;

                GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();

                GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();

                // Snaps to a fixed local slot and shrinks to 0.8 in 0.1 seconds, whatever point of
                // the marker the drag overlapped.
                basket1.transform.localPosition = new Vector3(-0.858f, -0.034f, 0);
                basket1.transform.DOScale(0.8f, 0.1f);

                GameObject.Find("donkeySound").GetComponent<AudioSource>().Play();

                // Parenting to body makes the basket ride with the cart when it drives off later.
                GameObject.Find("basket").transform.parent = GameObject.Find("body").transform;

                // Orders the basket at 1, its contents at 2 and its front at 4, so the contents
                // appear inside the basket.
                GameObject.Find("basket").GetComponent<SpriteRenderer>().sortingOrder = 1;
                GameObject.Find("p1").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("p2").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("p3").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("p4").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("p5").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("p6").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("p7").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("p8").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("p9").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("basket1Front").GetComponent<SpriteRenderer>().sortingOrder = 4;

                GameObject.Find("indication1").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("indication2").GetComponent<SpriteRenderer>().enabled = false;

                // Dropping basket1 starts basket2's entrance and repeats basket1's fill sequence,
                // so basket2 is unlocked only when basket2Patatos finishes its 13-second rise.
                basket2.transform.DOMoveX(-0.66f, 2.5f).SetEase(Ease.Flash).OnComplete(() =>
                {
                    isTableWeheelMove = true;

                    GameObject.Find("donkeySound").GetComponent<AudioSource>().Stop();

                    GameObject.Find("line").GetComponent<cloudMove>().enabled = true;
                    GameObject.Find("line2").GetComponent<cloudMove>().enabled = true;
                    GameObject.Find("line3").GetComponent<cloudMove>().enabled = true;
                    GameObject.Find("line4").GetComponent<cloudMove>().enabled = true;
                    GameObject.Find("line5").GetComponent<cloudMove>().enabled = true;
                    GameObject.Find("line6").GetComponent<cloudMove>().enabled = true;
                    GameObject.Find("line7").GetComponent<cloudMove>().enabled = true;

                    GameObject.Find("conveyer-belt").GetComponent<AudioSource>().Play();

                    GameObject.Find("basket2Patatos").transform.DOLocalMoveY(0.13f, 13f).OnComplete(()=> {

                        GameObject.Find("conveyer-belt").GetComponent<AudioSource>().Stop();

                        GameObject.Find("line").GetComponent<cloudMove>().enabled = false;
                        GameObject.Find("line2").GetComponent<cloudMove>().enabled = false;
                        GameObject.Find("line3").GetComponent<cloudMove>().enabled = false;
                        GameObject.Find("line4").GetComponent<cloudMove>().enabled = false;
                        GameObject.Find("line5").GetComponent<cloudMove>().enabled = false;
                        GameObject.Find("line6").GetComponent<cloudMove>().enabled = false;
                        GameObject.Find("line7").GetComponent<cloudMove>().enabled = false;

                        GameObject.Find("indication1").GetComponent<SpriteRenderer>().enabled = true;
                        basket2Selected = false;
                        basket2Used = false;
                        Invoke("stopWheel", 0.3f);
                    });

                    movePatato1();
                    movePatato2();
                    movePatato3();
                    movePatato4();
                    movePatato5();
                    movePatato6();

                });

            }
        }
        // This block can run only after basket1 has been dropped, because basket2's flags are
        // cleared by a fill that the basket1 drop starts.
        if (basket2Selected&&!basket2Used)
        {
            basket2.transform.position = touchPosition;
            
            if (basket2.GetComponent<SpriteRenderer>().bounds.Contains(GameObject.Find("indication2").transform.position))
            {
                basket2Used = true;

                GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();

                GameObject.Find("Gud (1)").GetComponent<ParticleSystem>().Play();

                // A different slot from basket1's, with its front ordered at 5 instead of 4.
                basket2.transform.localPosition = new Vector3(-2.945f, -0.188f, 0);
                basket2.transform.DOScale(0.8f, 0.1f);

                GameObject.Find("basket2").transform.parent = GameObject.Find("body").transform;

                GameObject.Find("basket2").GetComponent<SpriteRenderer>().sortingOrder = 1;
                GameObject.Find("pt1").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("pt2").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("pt3").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("pt4").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("pt5").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("pt6").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("pt7").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("pt8").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("pt9").GetComponent<SpriteRenderer>().sortingOrder = 2;
                GameObject.Find("basket2Front").GetComponent<SpriteRenderer>().sortingOrder = 5;

                GameObject.Find("indication1").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("indication2").GetComponent<SpriteRenderer>().enabled = false;

                // The wheels, sound and animator restart at 2 seconds, the same moment the
                // SetDelay(2) cart tween below starts moving.
                Invoke("newWheelMove", 2f);
                
                // The cart drives to x = 11.11 over 5 seconds; when it finishes, the wheels stop
                // and btnNext becomes clickable.
                GameObject.Find("body").transform.DOMoveX(11.11f, 5f).SetDelay(2).OnComplete(() =>
                {
                    GameObject.Find("cart moving").GetComponent<AudioSource>().Stop();

                    GameObject.Find("body").GetComponent<Animator>().enabled = false;
                    btnNext.GetComponent<SpriteRenderer>().enabled = true;
                    isWeelMove = false;
                });

            }
        }
    }

    /// <summary>
    /// Restarts the cart's motion effects: it turns the wheel spin, the cart sound and the body
    /// Animator back on together.
    /// </summary>
    void newWheelMove()
    {
        isWeelMove = true;
        GameObject.Find("cart moving").GetComponent<AudioSource>().Play();
        GameObject.Find("body").GetComponent<Animator>().enabled = true;
    }

    /// <summary>
    /// Runs on release: a basket that is still selected but not locked was let go before reaching
    /// the marker, so it returns to savedPosition and the hints are reset.
    /// </summary>
    void onTouchEnded()
    {
        Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        touchPosition.z = 0;

        // After a successful drop Used is true, so this reset is skipped and the basket stays in
        // its slot.
        if (basket1Selected&&!basket1Used)
        {
            basket1Selected = false;
            basket1.transform.localPosition = savedPosition;
            GameObject.Find("indication1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("indication2").GetComponent<SpriteRenderer>().enabled = false;
        }
        if (basket2Selected&&!basket2Used)
        {
            basket2Selected = false;
            basket2.transform.localPosition = savedPosition;
            GameObject.Find("indication1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("indication2").GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
