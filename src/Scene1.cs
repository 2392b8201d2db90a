/*
 * Runs one drag-and-drop planting scene as a chain of stages. The digger carries soil into two
 * pots, the seed packet and shower bottle are each dragged onto the first pot, the pots are hung
 * on hooks, rain grows the plants, and tap buttons then decorate them and step a conveyor sequence
 * before Scene2 loads. Update turns mouse input into onTouchBegan on press, onTouchMoved on every
 * held frame and onTouchEnded on release. These share the bool flags, one savedPosition and the
 * counters, and each stage is armed by a flag that an earlier stage's DOTween callback or
 * Invoke-timed method changes.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Core.Enums;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Scene1 : MonoBehaviour
{
    /// <summary>
    /// Set on press and cleared on release in Update; while it is true, onTouchMoved runs every
    /// frame.
    /// </summary>
    private bool isMouseDown;
    public GameObject digger;
    public GameObject seedPacket;
    public GameObject showerBottle;
    public GameObject basket1;
    public GameObject basket2;
    public GameObject btnTab;
    public GameObject btnNext;
    public bool isTouchEnabled;
    private GameObject selectedItem;
    public GameObject btnDecoration1;
    public GameObject btnDecoration2;
    /// <summary>
    /// diggerSelected marks a grab in progress; while diggerUsed is true, the digger can't be
    /// grabbed or dragged and isn't snapped back on release.
    /// </summary>
    public bool diggerSelected;
    public bool diggerUsed;
    /// <summary>
    /// Set the first time the digger's bounds reach m1; nothing resets it, so the first scoop
    /// happens once.
    /// </summary>
    public bool isSoilPicked;
    /// <summary>
    /// For the seed packet and the shower bottle, the Selected flag marks a drag in progress, and
    /// the Used flag is set on the first drop over basket and stops further grabs.
    /// </summary>
    public bool isSeedPacketSelected;
    public bool isSeedPacketUsed;
    public bool isShowerBottleSelected;
    public bool isShowerBottleUsed;
    public bool item1Placed;
    public bool item2Placed;
    /// <summary>
    /// One-shot guard so the thunder and rain start only once.
    /// </summary>
    public bool isRainStart;
    /// <summary>
    /// While true, Update turns the three wheels every frame.
    /// </summary>
    public bool isTableWeheelMove;
    /// <summary>
    /// One-shot guard for the conveyor-belt sound.
    /// </summary>
    public bool isMachineSoundPlay;
    /// <summary>
    /// Last decoration shown by each button; it is hidden before the next one is shown, so at most
    /// one item per list is active at a time.
    /// </summary>
    private GameObject previousSelected;
    private GameObject previous2Selected;
    /// <summary>
    /// Each list is indexed by its counter modulo 4, so it must hold at least four entries.
    /// </summary>
    public List<GameObject> list1ForDecoration = new List<GameObject>();
    public List<GameObject> list2ForDecoration = new List<GameObject>();
    public List<GameObject> arrayOfSelectedItems = new List<GameObject>();
    public List<GameObject> arrayOfSelectedItems2 = new List<GameObject>();
    /// <summary>
    /// These start true so the second scoop, pot filling and pot grabbing stay locked.
    /// isFlowerPot1Filled is cleared by the first scoop and isSoil2Picked after the first pot
    /// fills. The four pot Picked and Placed flags are cleared when watering ends.
    /// </summary>
    public bool isSoil2Picked = true;
    public bool isFlowerPot1Filled = true;
    public bool isFlowerPot2Filled = true;
    public bool isFlowerPot1Picked = true;
    public bool isFlowerPot1Placed = true;
    public bool isFlowerPot2Picked = true;
    public bool isFlowerPot2Placed = true;
    /// <summary>
    /// Guards the table slide so it starts once, on the first release after both decoration buttons
    /// have been used.
    /// </summary>
    private bool tabProcessStart;
    /// <summary>
    /// Press counts for the two decoration buttons; they choose the list entry, the voice clip and
    /// when each button hides.
    /// </summary>
    public int countDecoration1;
    public int countDecoration2;
    public int countItem;
    /// <summary>
    /// Tap-button press count; values 1 to 16 each map to one step in onTouchBegan.
    /// </summary>
    public int countTabs;

    /// <summary>
    /// Start position of the item being dragged, shared by all draggables; onTouchEnded returns an
    /// unused item here. If one press lies in several items' bounds, the last matching check in
    /// onTouchBegan sets it.
    /// </summary>
    Vector3 savedPosition;

	// Use this for initialization
	void Start () {
        // ShowAddBanner belongs to TeldetixAli; this call asks it for a banner at the BannerDown
        // position.
        TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.BannerDown);

        // Fixes the camera's aspect ratio at 3:2 whatever the screen shape.
        Camera.main.aspect = 1.5f;
        // SetLoops(-1) repeats the hint jump forever; later stages stop it with DOPause and start
        // a new loop at the next target.
        GameObject.Find("arrow2").transform.DOJump(new Vector3(-3.27f, -1.61f, 0f), 0.5f, 1, 1f).SetLoops(-1);
        // The digger slides in over one second, and only then is the arrow sprite shown.
        this.digger.transform.DOMoveX(-1.05f, 1f).OnComplete(delegate() {
            GameObject.Find("arrow2").GetComponent<SpriteRenderer>().enabled = true;
        });
    }
	
	// Update is called once per frame
	void Update () {
        // GetKey is true on every frame the key is held; it destroys bgSound before loading
        // MainScene.
        if (Input.GetKey(KeyCode.Escape))
        {
            Destroy(GameObject.Find("bgSound"));
            Application.LoadLevel("MainScene");
        }
        // Each wheel turns 3 degrees per frame, so spin speed follows frame rate. The angle is
        // read back from eulerAngles each time.
        if (isTableWeheelMove)
        {
            GameObject.Find("wheel1").transform.rotation = Quaternion.Euler(
            GameObject.Find("wheel1").transform.rotation.eulerAngles.x, GameObject.Find("wheel1").transform.rotation.eulerAngles.y, GameObject.Find("wheel1").transform.rotation.eulerAngles.z - (3f));
            GameObject.Find("wheel2").transform.rotation = Quaternion.Euler(
            GameObject.Find("wheel2").transform.rotation.eulerAngles.x, GameObject.Find("wheel2").transform.rotation.eulerAngles.y, GameObject.Find("wheel2").transform.rotation.eulerAngles.z - (3f));
            GameObject.Find("wheel3").transform.rotation = Quaternion.Euler(
            GameObject.Find("wheel3").transform.rotation.eulerAngles.x, GameObject.Find("wheel3").transform.rotation.eulerAngles.y, GameObject.Find("wheel3").transform.rotation.eulerAngles.z - (3f));
        }

        // isMouseDown is set before the move check, so onTouchMoved also runs on the press frame.
        // A release in that same frame then runs onTouchEnded after it.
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
    /// Hit-tests the world-space pointer against each grabbable sprite and button in turn. The
    /// checks don't exclude each other, so one press can set several flags. Always returns true.
    /// </summary>
    bool onTouchBegan()
    {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Z is zeroed so Bounds.Contains compares against sprites on the z = 0 plane;
        // ScreenToWorldPoint would otherwise give the camera's depth.
        mousePos.z = 0;
        Bounds diggerBounds = digger.GetComponent<SpriteRenderer>().bounds;
        // The Used and Placed flags keep an item from being grabbed again once its stage has run.
        if (diggerBounds.Contains(mousePos) && !diggerUsed)
        {
            diggerSelected = true;
            savedPosition = digger.transform.position;
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
        }
        Bounds seedPacketBounds = seedPacket.GetComponent<SpriteRenderer>().bounds;
        if (seedPacketBounds.Contains(mousePos) && !isSeedPacketUsed)
        {
            isSeedPacketSelected = true;
            savedPosition = seedPacket.transform.position;
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
        }
        Bounds showerBottleBounds = showerBottle.GetComponent<SpriteRenderer>().bounds;
        if (showerBottleBounds.Contains(mousePos) && !isShowerBottleUsed)
        {
            isShowerBottleSelected = true;
            savedPosition = showerBottle.transform.position;
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
        }
        Bounds basket1Bounds = basket1.GetComponent<SpriteRenderer>().bounds;
        // isFlowerPot1Placed starts true, so the pots can't be grabbed until watering clears it.
        if (basket1Bounds.Contains(mousePos) && !isFlowerPot1Placed)
        {
            isFlowerPot1Picked = true;
            savedPosition = basket1.transform.position;
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
        }
        Bounds basket2Bounds = basket2.GetComponent<SpriteRenderer>().bounds;
        if (basket2Bounds.Contains(mousePos) && !isFlowerPot2Placed)
        {
            isFlowerPot2Picked = true;
            savedPosition = basket2.transform.position;
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
        }
        Bounds btnDecoration1Bounds = btnDecoration1.GetComponent<SpriteRenderer>().bounds;
        // Responds only while its sprite is visible; the sprite is hidden once countDecoration1
        // exceeds 6, after the seventh press.
        if (btnDecoration1Bounds.Contains(mousePos)&&btnDecoration1.GetComponent<SpriteRenderer>().enabled==true)
        {
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
            GameObject.Find("rainSound").GetComponent<AudioSource>().Stop();

            GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
            GameObject.Find("Gud (2)").GetComponent<ParticleSystem>().Play();
            if(previousSelected != null)
            {
                previousSelected.SetActive(false);
            }
            list1ForDecoration[countDecoration1 % 4].GetComponent<SpriteRenderer>().sprite = list1ForDecoration[countDecoration1 % 4].GetComponent<SpriteRenderer>().sprite;
            // countDecoration1 % 4 cycles the first four entries: presses 1, 2, 3, 4 and 5 show
            // indices 0, 1, 2, 3 and 0.
            list1ForDecoration[countDecoration1 % 4].SetActive(true);
            previousSelected = list1ForDecoration[countDecoration1 % 4];
            countDecoration1++;
            // The count after the increment picks a voice clip for presses 1 to 7; later presses
            // play none.
            if (countDecoration1 == 1)
            {
                GameObject.Find("nice").GetComponent<AudioSource>().Play();
            }
            else if (countDecoration1 == 2)
            {
                GameObject.Find("Fantastic").GetComponent<AudioSource>().Play();
            }
            else if (countDecoration1 == 3)
            {
                GameObject.Find("Lovely").GetComponent<AudioSource>().Play();
            }
            else if (countDecoration1 == 4)
            {
                GameObject.Find("epic").GetComponent<AudioSource>().Play();
            }
            else if (countDecoration1 == 5)
            {
                GameObject.Find("wonderfull").GetComponent<AudioSource>().Play();
            }
            else if (countDecoration1 == 6)
            {
                GameObject.Find("fabulous").GetComponent<AudioSource>().Play();
            }
            else if (countDecoration1 == 7)
            {
                GameObject.Find("Done beautifully").GetComponent<AudioSource>().Play();
            }

            if (countDecoration1 > 6)
            {
                btnDecoration1.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
        Bounds btnDecoration2Bounds = btnDecoration2.GetComponent<SpriteRenderer>().bounds;
        // Same flow as the first decoration button, with its own list, counter and particle
        // system. This one hides only once countDecoration2 exceeds 7, after its eighth press.
        if (btnDecoration2Bounds.Contains(mousePos)&&btnDecoration2.GetComponent<SpriteRenderer>().enabled==true)
        {
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
            GameObject.Find("rainSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
            GameObject.Find("Gud (3)").GetComponent<ParticleSystem>().Play();
            if (previous2Selected != null)
            {
                previous2Selected.SetActive(false);
            }
          
            list2ForDecoration[countDecoration2 % 4].GetComponent<SpriteRenderer>().sprite = list2ForDecoration[countDecoration2 % 4].GetComponent<SpriteRenderer>().sprite;
            list2ForDecoration[countDecoration2 % 4].SetActive(true);
            previous2Selected = list2ForDecoration[countDecoration2 % 4];
          
            countDecoration2++;
            if (countDecoration2 == 1)
            {
                GameObject.Find("nice").GetComponent<AudioSource>().Play();
            }
            else if (countDecoration2 == 2)
            {
                GameObject.Find("Fantastic").GetComponent<AudioSource>().Play();
            }
            else if (countDecoration2 == 3)
            {
                GameObject.Find("Lovely").GetComponent<AudioSource>().Play();
            }
            else if (countDecoration2 == 4)
            {
                GameObject.Find("epic").GetComponent<AudioSource>().Play();
            }
            else if (countDecoration2 == 5)
            {
                GameObject.Find("wonderfull").GetComponent<AudioSource>().Play();
            }
            else if (countDecoration2 == 6)
            {
                GameObject.Find("fabulous").GetComponent<AudioSource>().Play();
            }
            else if (countDecoration2 == 7)
            {
                GameObject.Find("Done beautifully").GetComponent<AudioSource>().Play();
            }
            if (countDecoration2 > 7)
            {
                btnDecoration2.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
        // One-shot: the conveyor sound starts on the first press after both decoration counters
        // have reached 1.
        if (countDecoration1>=1 && countDecoration2 >=1 && isMachineSoundPlay == false)
        {
            isMachineSoundPlay = true;
            GameObject.Find("conveyer-belt").GetComponent<AudioSource>().Play();
        }
        Bounds btnNextBounds = btnNext.GetComponent<SpriteRenderer>().bounds;
        // Next responds only once its sprite is enabled, which the final tab step does.
        if (btnNextBounds.Contains(mousePos)&&btnNext.GetComponent<SpriteRenderer>().enabled==true)
        {
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();
            GameObject.Find("Liberate_02 Butterfly").GetComponent<ParticleSystem>().Play();
             // The scene change waits 1.5 seconds so the butterfly and power particles and the
             // sparkle sound can play first.
             Invoke("goToNextScene", 1.5f);
            GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
            GameObject.Find("power_05").GetComponent<ParticleSystem>().Play();
        }

        Bounds btnTabBounds = btnTab.GetComponent<SpriteRenderer>().bounds;
        // The gate is the tab button's Animator, not its sprite, so a press counts whenever the
        // Animator is enabled, even with the sprite hidden.
        if(btnTabBounds.Contains(mousePos) && btnTab.GetComponent<Animator>().enabled == true)
        {
            countTabs++;
            // Captures this press's count for the completion delegates below.
            int pressedTab = countTabs;
            Debug.Log ("count val : "+countTabs);
            // Turning off both the sprite and the Animator ignores further presses until the
            // step's tween completes and turns them back on.
            btnTab.GetComponent<SpriteRenderer>().enabled = false;
            btnTab.GetComponent<Animator>().enabled = false;
            GameObject.Find("clickSound").GetComponent<AudioSource>().Play();

            // Steps 1, 2, 9 and 10 shrink a lid to zero width. Steps 3 to 8 move p3 to p8, and
            // steps 11 to 16 move pt11 to pt16, to (0.3, -1.52) and then on to x 7.77. A count
            // above 16 matches no branch, so the button stays off.
            if (countTabs == 1)
            {
                GameObject.Find("sliderSound").GetComponent<AudioSource>().Play();
                GameObject.Find("lid2 (2)").transform.DOScaleX(0f, 1f).OnComplete(delegate() {
                    btnTab.GetComponent<SpriteRenderer>().enabled = true;
                    btnTab.GetComponent<Animator>().enabled = true;
                });
            }
            else if (countTabs == 2)
            {
                GameObject.Find("sliderSound").GetComponent<AudioSource>().Play();

                GameObject.Find("lid-inside1").transform.DOScaleX(0f, 1f).OnComplete(delegate() {
                    btnTab.GetComponent<SpriteRenderer>().enabled = true;
                    btnTab.GetComponent<Animator>().enabled = true;
                });
            }
            else if(countTabs == 9)
            {
                GameObject.Find("lid (2)").transform.DOScaleX(0f, 1f).OnComplete(delegate() {
                    btnTab.GetComponent<SpriteRenderer>().enabled = true;
                    btnTab.GetComponent<Animator>().enabled = true;
                });
            }
            else if (countTabs == 10)
            {
                GameObject.Find("lid2-inside").transform.DOScaleX(0f, 1f).OnComplete(delegate () {
                    btnTab.GetComponent<SpriteRenderer>().enabled = true;
                    btnTab.GetComponent<Animator>().enabled = true;
                });
            }
            else if (countTabs == 3 ||countTabs == 4||countTabs == 5||countTabs == 6|| countTabs == 7 ||countTabs == 8)
            {
                // Raises the piece's sorting order to 15 so it draws over lower-order sprites
                // while it moves.
                GameObject.Find("p" + countTabs).GetComponent<SpriteRenderer>().sortingOrder=15;
                GameObject.Find("p" + countTabs).transform.DOLocalMove(new Vector3(0.3f,-1.52f, 0f), 1f).OnComplete(delegate () {
                    // The delegate reads the count of its own press, not countTabs: the button is
                    // live again at once after step 8, so the count may have moved on by now.
                    GameObject.Find("p" + pressedTab).transform.DOLocalMove(new Vector3(7.77f,-1.52f, 0f), 2f);
                    btnTab.GetComponent<SpriteRenderer>().enabled = true;
                    btnTab.GetComponent<Animator>().enabled = true;
                });
                // At step 8 the button is repositioned and its Animator enabled at once, without
                // waiting for the tween. A press for step 9 can therefore come before p8 finishes
                // moving.
                if(countTabs == 8)
                {
                    btnTab.GetComponent<SpriteRenderer>().transform.position =new Vector3(2.97f,-1.38f,0f) ;
                    btnTab.GetComponent<Animator>().enabled = true;
                }
            }
            else if (countTabs == 15 ||countTabs == 16 || countTabs == 11 || countTabs == 12 || countTabs == 13 || countTabs == 14)
            {
                GameObject.Find("pt" + countTabs).GetComponent<SpriteRenderer>().sortingOrder=15;
                // Unlike the p branch, this completion re-enables the button before sending the
                // piece off, over 1.5 s instead of 2 s.
                GameObject.Find("pt" + countTabs).transform.DOLocalMove(new Vector3(0.3f,-1.52f, 0f), 1f).OnComplete(delegate () {
                    btnTab.GetComponent<SpriteRenderer>().enabled = true;
                    btnTab.GetComponent<Animator>().enabled = true;
                    GameObject.Find("pt" + pressedTab).transform.DOLocalMove(new Vector3(7.77f,-1.52f, 0f), 1.5f);
                    // After the last piece the tab sprite is hidden and moved to x 10, and the
                    // Next button is shown. The tab Animator stays enabled, so the gate at its new
                    // position is still live.
                    if(pressedTab == 16)
                    {
                        btnTab.GetComponent<SpriteRenderer>().enabled = false;
                        btnNext.GetComponent<SpriteRenderer>().enabled = true;
                        btnTab.GetComponent<SpriteRenderer>().transform.position =new Vector3(10f,  -1.38f, 0f) ;
                    }
                });
            }

        }
        return true;
    }
    /// <summary>
    /// Invoked 1.5 s after a Next press; stops the power particles and replaces the current scene
    /// with Scene2.
    /// </summary>
    void goToNextScene()
    {
        GameObject.Find("power_05").GetComponent<ParticleSystem>().Stop();
        SceneManager.LoadScene("Scene2", LoadSceneMode.Single);
    }
    /// <summary>
    /// Runs every held frame. The grabbed item follows the pointer, and the first frame its bounds
    /// contain a target's position starts that item's stage.
    /// </summary>
    void onTouchMoved()
    {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos.z = 0;
        if (diggerSelected && !diggerUsed)
        {
            digger.transform.position = mousePos;
            Bounds  diggerBounds = digger.GetComponent<SpriteRenderer>().bounds;
            // First scoop: m1 must lie inside the digger's bounds and isSoilPicked must still be
            // false, so it fires once.
            if (diggerBounds.Contains(GameObject.Find("m1").transform.position)&&!isSoilPicked)
            {
                Debug.Log("condition 1");
                isSoilPicked = true;
                // Clearing isFlowerPot1Filled arms the drop check on basket below.
                isFlowerPot1Filled = false;
                GameObject.Find("diggingSound").GetComponent<AudioSource>().Play();
                GameObject.Find("arrow2").transform.DOPause();
                // Parenting m1 to the digger makes the soil follow the drag; localPosition sets a
                // fixed offset and the scale tween shrinks it to 0.7.
                GameObject.Find("m1").transform.parent = digger.transform;
                GameObject.Find("m1").GetComponent<SpriteRenderer>().sortingOrder = 16;
                GameObject.Find("m1").transform.localPosition = new Vector3(-0.38f,-0.81f,0f);
                GameObject.Find("m1").transform.DOScale(0.7f,0.1f);
                    // The arrow jumps to the next target, then loops jumping in place at that x.
                    GameObject.Find("arrow2").transform.DOJump(new Vector3(-0.91f, -1.46f, 0f), 0.5f, 1, 1f).OnComplete(delegate () {
                        GameObject.Find("arrow2").transform.DOJump(new Vector3(GameObject.Find("arrow2").transform.position.x, -1.61f, 0f), 0.5f, 1, 1f).SetLoops(-1);
                    });
            }

            Bounds diggerBounds1 = digger.GetComponent<SpriteRenderer>().bounds;
            
            // A drop needs a picked scoop and an unfilled first pot; the digger was moved to the
            // pointer earlier this frame, so the bounds reflect the current drag.
            if (diggerBounds1.Contains(GameObject.Find("basket").transform.position) && isSoilPicked&&!isFlowerPot1Filled)
            {
                // diggerUsed freezes the drag and the release snap-back while the pot fills. The
                // mud tween's completion clears it and sets isSoil2Picked false to arm the second
                // scoop.
                diggerUsed = true;
                isFlowerPot1Filled = true;

                GameObject.Find("basketFront").GetComponent<SpriteRenderer>().sortingOrder = 20;
                GameObject.Find("mud-inside1").transform.DOScale(0.8f, 0.3f);
                GameObject.Find("mud-particles").GetComponent <ParticleSystem>().Play();
                GameObject.Find("particles_3").GetComponent<AudioSource>().Play();
                // Snaps the digger to a fixed spot while the soil pours.
                digger.transform.position = new Vector3(-0.32f, -1.08f, 0f);
                GameObject.Find("arrow2").transform.DOPause();
                GameObject.Find("m1").transform.DOLocalMove(new Vector3(-0.38f,-1.09f, 0f), 0.5f);
                    GameObject.Find("m1").transform.DOScale(0f, 1f).OnComplete(delegate () {
                    });
                GameObject.Find("mud").transform.DOScale(new Vector3(0.5f, 0.5f, 0f), 1f).OnComplete(delegate () {
                    GameObject.Find("mud-particles").GetComponent<ParticleSystem>().Stop();
                    GameObject.Find("particles_3").GetComponent<AudioSource>().Stop();
                    diggerUsed = false;
                    isSoil2Picked = false;
                    GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
                    GameObject.Find("arrow2").transform.DOJump(new Vector3(3.537f, -1.583f, 0f), 0.5f, 1, 1f).OnComplete(delegate () {
                        GameObject.Find("basketFront").GetComponent<SpriteRenderer>().sortingOrder = 12;
                        GameObject.Find("arrow2").transform.DOJump(new Vector3(GameObject.Find("arrow2").transform.position.x, -1.583f, 0f), 0.5f, 1, 1f).SetLoops(-1);
                    });
                });
            }
            Bounds diggerBoundsAtSoil2 = digger.GetComponent<SpriteRenderer>().bounds;
            // Second scoop, armed only after the first pot's fill completes; it clears
            // isFlowerPot2Filled to arm the bucket2 drop.
            if (diggerBoundsAtSoil2.Contains(GameObject.Find("m2").transform.position) && !isSoil2Picked)
            {
                Debug.Log("condition 2");
                isSoil2Picked = true;
                isFlowerPot2Filled = false;
                GameObject.Find("diggingSound").GetComponent<AudioSource>().Play();
                GameObject.Find("arrow2").transform.DOPause();
                GameObject.Find("m2").transform.parent = digger.transform;
                GameObject.Find("m2").GetComponent<SpriteRenderer>().sortingOrder = 16;
                GameObject.Find("m2").transform.localPosition = new Vector3(-0.38f, -0.81f, 0f);
                GameObject.Find("arrow2").transform.DOJump(new Vector3(0.798f, -1.691f, 0f), 0.5f, 1, 1f).OnComplete(delegate () {
                    GameObject.Find("arrow2").transform.DOJump(new Vector3(GameObject.Find("arrow2").transform.position.x, -1.691f, 0f), 0.5f, 1, 1f).SetLoops(-1);
                });
            }

            Bounds diggerBounds2 = digger.GetComponent<SpriteRenderer>().bounds;
            // Filling the second pot sets diggerUsed and nothing later clears it, so the digger is
            // done. After the mud tween it slides out to x -5.85, and then the seed packet slides
            // in.
            if (diggerBounds2.Contains(GameObject.Find("bucket2").transform.position) && isSoil2Picked && !isFlowerPot2Filled)
            {
                diggerUsed = true;
                isFlowerPot2Filled = true;
                GameObject.Find("basketFront2").GetComponent<SpriteRenderer>().sortingOrder = 20;
                GameObject.Find("mud-particles").GetComponent<ParticleSystem>().Play();
                GameObject.Find("particles_3").GetComponent<AudioSource>().Play();
                digger.transform.position = new Vector3(1.32f, -1.16f, 0f);
                GameObject.Find("mud-inside2").transform.DOScale(0.8f, 0.3f);
                GameObject.Find("arrow2").transform.DOPause();
                GameObject.Find("arrow2").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("m2").transform.DOLocalMove(new Vector3(-0.38f, -1.01f, 0f), 0.5f);
                GameObject.Find("m2").transform.DOScale(0f, 1f);
                GameObject.Find("mud2").transform.DOScale(new Vector3(0.5f, 0.5f, 0f), 1f).OnComplete(delegate () {
                    GameObject.Find("particles_3").GetComponent<AudioSource>().Stop();
                    GameObject.Find("mud-particles").GetComponent<ParticleSystem>().Stop();
                    GameObject.Find("basketFront2").GetComponent<SpriteRenderer>().sortingOrder = 12;
                    this.digger.transform.DOMoveX(-5.85f, 1f).SetDelay(0.5f).OnComplete(delegate () {
                        GameObject.Find("Gud (1)").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
                        GameObject.Find("arrow2").transform.DOJump(new Vector3(-0.91f, -1.46f, 0f), 0.5f, 1, 1f);
                        this.seedPacket.transform.DOMoveX(-2.68f, 1f).OnComplete(delegate() {
                            GameObject.Find("arrow2").transform.DOJump(new Vector3(GameObject.Find("arrow2").transform.position.x, -1.46f, 0f), 0.5f, 1, 1f).SetLoops(-1);
                            GameObject.Find("arrow2").GetComponent<SpriteRenderer>().enabled = true;
                        });
                    });
                });
            }
        }
        // The first time the dragged packet's bounds contain basket's position, it is hidden. The
        // object found by the name seedPacket then runs a timed tween chain.
        if (isSeedPacketSelected && !isSeedPacketUsed)
        {
            seedPacket.transform.position = mousePos;
            Bounds seedPacketBounds1 = seedPacket.GetComponent<SpriteRenderer>().bounds;
            if (seedPacketBounds1.Contains(GameObject.Find("basket").transform.position))
            {
                isSeedPacketUsed = true;
                GameObject.Find("basketFront").GetComponent<SpriteRenderer>().sortingOrder = 16;
                GameObject.Find("basketFront2").GetComponent<SpriteRenderer>().sortingOrder = 16;
                seedPacket.GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("arrow2").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("seedPacket").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("seedParticles").GetComponent<ParticleSystem>().Play();
                GameObject.Find("seed_droping-sound").GetComponent<AudioSource>().Play();
                // After a 5 s delay the packet rotates to 90 degrees, slides to x 0.13, rotates
                // back to 0 and seeds again. A second Invoke stops that pour 4 s later. After
                // another 5 s it rotates, slides off to x -5.75, and the shower bottle slides in.
                GameObject.Find("seedPacket").transform.DORotate(new Vector3(0f, 0f, 90f), 0.5f).SetDelay(5f).OnComplete(delegate () {
                        GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                       GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
                       GameObject.Find("seed_droping-sound").GetComponent<AudioSource>().Stop();
                    GameObject.Find("seedPacket").transform.DOMoveX(0.13f, 0.5f).OnComplete(delegate () { 
                    GameObject.Find("seedPacket").transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f).OnComplete(delegate () {
                           GameObject.Find("seed_droping-sound").GetComponent<AudioSource>().Play();
                            GameObject.Find("seedParticles").GetComponent<ParticleSystem>().Play();
                            Invoke("stopSeedParticles", 4f);
                            GameObject.Find("seedPacket").transform.DORotate(new Vector3(0f, 0f, 90f), 0.5f).SetDelay(5f).OnComplete(delegate () {
                                GameObject.Find("Gud (1)").GetComponent<ParticleSystem>().Play();
                                GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
                                GameObject.Find("seedPacket").transform.DOMoveX(-5.747561f, 1f).OnComplete(delegate () {
                                    showerBottle.transform.DOMoveX(-2.68f, 1f).OnComplete(delegate () {
                                        GameObject.Find("arrow2").GetComponent<SpriteRenderer>().enabled = true;
                                });
                            });
                                
                        });

                            
                        });

                   
               
                    });
                });
                // This Invoke stops the first pour 4 s in, before the 5 s delayed rotation begins;
                // stopSeedParticles also hides arrow2.
                Invoke("stopSeedParticles", 4f);

            }
        }

        // Watering follows the seed pattern. One spray is stopped by Invoke after 3 s; after 5 s
        // the bottle moves to x 1.67 and sprays again. After another 5 s it leaves, and the pot
        // stage is armed.
        if (isShowerBottleSelected && !isShowerBottleUsed)
        {
            showerBottle.transform.position = mousePos;
            Bounds showerBottleBounds1 = showerBottle.GetComponent<SpriteRenderer>().bounds;
            if (showerBottleBounds1.Contains(GameObject.Find("basket").transform.position))
            {
                isShowerBottleUsed = true;
                GameObject.Find("waterSound").GetComponent<AudioSource>().Play();
                GameObject.Find("arrow2").GetComponent<SpriteRenderer>().enabled = false;
                showerBottle.GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("shower-bottle2.png").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("shower_particl1").GetComponent<ParticleSystem>().Play();
               Invoke("stopShowerParticles", 3f);
                GameObject.Find("shower-bottle2.png").transform.DOMoveX(1.67f, 0.5f).SetDelay(5f).OnComplete(delegate () {
                    GameObject.Find("shower_particl1").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("waterSound").GetComponent<AudioSource>().Play();
                    Invoke("stopShowerParticles", 3f);
                    GameObject.Find("shower-bottle2.png").transform.DOMoveX(-5.747561f, 0.5f).SetDelay(5f).OnComplete(delegate () {
                        GameObject.Find("Gud (1)").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
                        GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
                        GameObject.Find("indication-hand").GetComponent<SpriteRenderer>().enabled = true;
                        GameObject.Find("indication-hand (1)").GetComponent<SpriteRenderer>().enabled = true;
                        GameObject.Find("indication-hand").transform.DOMove(new Vector3(-2.04f, 0.21f, 0f), 1f).SetLoops(-1);
                        GameObject.Find("indication-hand (1)").transform.DOMove(new Vector3(1.75f, 0.29f, 0f), 1f).SetLoops(-1);
                        // Clearing these four flags is what lets onTouchBegan grab the pots.
                        isFlowerPot1Picked = false;
                        isFlowerPot1Placed = false;
                        isFlowerPot2Picked = false;
                        isFlowerPot2Placed = false;
                        // The clouds drift to x 0.01 over 10 s; the rain itself waits until both
                        // pots are hung.
                        GameObject.Find("rainyClouds").transform.DOMoveX(0.01f, 10f);
                    });

                });

            }

        }


        // The pot follows the pointer until its bounds contain the hook's position. It then jumps
        // to a fixed spot and widens to 1.4 on x along with basket. The sorting orders of the pot,
        // lid, mud and front are reassigned between 7 and 9.
        if (isFlowerPot1Picked && !isFlowerPot1Placed)
        {
            basket1.transform.position = mousePos;
            Bounds basket1Bounds1 = basket1.GetComponent<SpriteRenderer>().bounds;
            if (basket1Bounds1.Contains(GameObject.Find("hook").transform.position))
            {
                isFlowerPot1Placed = true;
                GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
                GameObject.Find("Gud (2)").GetComponent<ParticleSystem>().Play();
                basket1.transform.DOScale(new Vector3(1.4f,1, 1), 0.1f);
                GameObject.Find("basket").transform.DOScale(new Vector3(1.4f,1,1), 0.1f);
                basket1.transform.DOJump(new Vector3(-1.19f, -0.687f, 0f), 0.5f, 1, 1f);
                basket1.GetComponent<SpriteRenderer>().sortingOrder = 7;
                GameObject.Find("lid").GetComponent<SpriteRenderer>().sortingOrder = 8;
                GameObject.Find("mud-inside1").GetComponent<SpriteRenderer>().sortingOrder = 7;
                GameObject.Find("mud").GetComponent<SpriteRenderer>().sortingOrder = 7;
                GameObject.Find("basketFront").GetComponent<SpriteRenderer>().sortingOrder = 9;
                GameObject.Find("indication-hand").GetComponent<SpriteRenderer>().enabled = false;
                item1Placed = true;

            }
        }


        // Same as the first pot, using hook2, bucket2 and the second set of sprites.
        if (isFlowerPot2Picked && !isFlowerPot2Placed)
        {
            basket2.transform.position = mousePos;
            Bounds basket2Bounds1 = basket2.GetComponent<SpriteRenderer>().bounds;
            if (basket2Bounds1.Contains(GameObject.Find("hook2").transform.position))
            {
                isFlowerPot2Placed = true;
                GameObject.Find("sparkleSound").GetComponent<AudioSource>().Play();
                GameObject.Find("Gud (3)").GetComponent<ParticleSystem>().Play();
                basket2.transform.DOScale(new Vector3(1.4f,1, 1), 0.1f);
                GameObject.Find("bucket2").transform.DOScale(new Vector3(1.4f,1, 1), 0.1f);
                basket2.transform.DOJump(new Vector3(2.34f, -0.65f, 0f), 0.5f, 1, 1f);
                basket2.GetComponent<SpriteRenderer>().sortingOrder = 7;
                GameObject.Find("lid2").GetComponent<SpriteRenderer>().sortingOrder = 8;
                GameObject.Find("mud-inside2").GetComponent<SpriteRenderer>().sortingOrder = 7;
                GameObject.Find("mud2").GetComponent<SpriteRenderer>().sortingOrder = 7;
                GameObject.Find("basketFront2").GetComponent<SpriteRenderer>().sortingOrder = 9;
                GameObject.Find("indication-hand (1)").GetComponent<SpriteRenderer>().enabled = false;
                item2Placed = true;

            }
        }


        // Runs once both pots are placed: thunder now, rain 3 seconds later.
        if (item1Placed && item2Placed && !isRainStart)
        {
            isRainStart = true;
            GameObject.Find("cloudThunderedSound").GetComponent<AudioSource>().Play();
            Invoke("rainParticles", 3f);
        }


    }
    /// <summary>
    /// Invoked 3 s after both pots hang. Rain runs until stopRainParticles at 15 s. leaves grows
    /// from 4 s and leaves2 from 6 s, each over 8 s, and each completion then scales its group of
    /// pieces to full size with delays of 1 to 5 s.
    /// </summary>
    void rainParticles()
    {
        GameObject.Find("rainSound").GetComponent<AudioSource>().Play();
        GameObject.Find("shower_particle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("m1 (1)").GetComponent<SpriteRenderer>().DOFade(0f, 7f);
        GameObject.Find("m2 (1)").GetComponent<SpriteRenderer>().DOFade(0f, 7f);
       
        // startParticleSound is invoked at 4 s and 6 s, as each leaf growth begins; each growth's
        // completion stops that same source.
        Invoke("startParticleSound", 4f);
        GameObject.Find("leaves").transform.DOScaleY(1f,8f).SetDelay(4f).OnComplete(delegate() {
            GameObject.Find("particles_3").GetComponent<AudioSource>().Stop();
            GameObject.Find("p3").transform.DOScale(new Vector3(1f,1f,1f),5f).SetDelay(1f);
            GameObject.Find("p4").transform.DOScale(new Vector3(1f, 1f, 1f), 5f).SetDelay(2f);
            GameObject.Find("p5").transform.DOScale(new Vector3(1f, 1f, 1f), 5f).SetDelay(3f);
            GameObject.Find("p6").transform.DOScale(new Vector3(1f, 1f, 1f), 5f).SetDelay(4f);
            GameObject.Find("p7").transform.DOScale(new Vector3(1f, 1f, 1f), 5f).SetDelay(4f);
            GameObject.Find("p8").transform.DOScale(new Vector3(1f, 1f, 1f), 5f).SetDelay(5f).OnComplete(delegate() {
            });
            GameObject.Find("p6").transform.DOScale(new Vector3(1f, 1f, 1f), 5f).SetDelay(5f);
        });
         Invoke("startParticleSound", 6f);
        GameObject.Find("leaves2").transform.DOScaleY(1f, 8f).SetDelay(6f).OnComplete(delegate () {
            GameObject.Find("particles_3").GetComponent<AudioSource>().Stop();
            GameObject.Find("pt15").transform.DOScale(new Vector3(1f, 1f, 1f), 5f).SetDelay(1f);
            GameObject.Find("pt16").transform.DOScale(new Vector3(1f, 1f, 1f), 5f).SetDelay(2f);
            GameObject.Find("pt11").transform.DOScale(new Vector3(1f, 1f, 1f), 5f).SetDelay(3f);
            GameObject.Find("pt12").transform.DOScale(new Vector3(1f, 1f, 1f), 5f).SetDelay(4f);
            GameObject.Find("pt13").transform.DOScale(new Vector3(1f, 1f, 1f), 5f).SetDelay(4f);
            GameObject.Find("pt14").transform.DOScale(new Vector3(1f, 1f, 1f), 5f).SetDelay(5f).OnComplete(delegate () {
            });
            GameObject.Find("pt6").transform.DOScale(new Vector3(1f, 1f, 1f), 5f).SetDelay(5f);
        });
        // At 15 s the rain stops. The piece tweens started by leaves2 at 14 s run up to 10 s more,
        // so they may still be running.
        Invoke("stopRainParticles", 15f);
    }

    void startParticleSound()
    {
        GameObject.Find("particles_3").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Ends the rain, shows both tex-btn sprites, and plays the thunder and the prompt clip for
    /// decorating.
    /// </summary>
    void stopRainParticles()
    {
        GameObject.Find("shower_particle").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("rainSound").GetComponent<AudioSource>().Stop();
        GameObject.Find("tex-btn").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("tex-btn2").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("cloudThunderedSound").GetComponent<AudioSource>().Play();
        GameObject.Find("time to decorate the plants").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Invoked 3 s after each spray; it also hides arrow2.
    /// </summary>
    void stopShowerParticles()
    {
        GameObject.Find("arrow2").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("waterSound").GetComponent<AudioSource>().Stop();
        GameObject.Find("shower_particl1").GetComponent<ParticleSystem>().Stop();
    }
    /// <summary>
    /// Invoked 4 s after each seed pour; it also hides arrow2.
    /// </summary>
    void stopSeedParticles()
    {
        GameObject.Find("arrow2").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("seedParticles").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("seed_droping-sound").GetComponent<AudioSource>().Stop();
    }
    /// <summary>
    /// On release, any item still grabbed but not used is returned to savedPosition and its grab
    /// flag cleared; used items stay where their stage put them.
    /// </summary>
    void onTouchEnded()
    {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos.z = 0;
        if (diggerSelected && !diggerUsed)
        {

            diggerSelected = false;
            // An item that reached its target during this drag is already marked used, so it skips
            // this branch and is not snapped back.
            digger.transform.position = savedPosition;
        }

        if (isSeedPacketSelected && !isSeedPacketUsed)
        {

            isSeedPacketSelected = false;
            seedPacket.transform.position = savedPosition;
        }

        if (isShowerBottleSelected && !isShowerBottleUsed)
        {

            isShowerBottleSelected = false;
            showerBottle.transform.position = savedPosition;
        }
        if (isFlowerPot1Picked && !isFlowerPot1Placed)
        {
            isFlowerPot1Picked = false;
            basket1.transform.position = savedPosition;
        }

        if (isFlowerPot2Picked && !isFlowerPot2Placed)
        {
            isFlowerPot2Picked = false;
            basket2.transform.position = savedPosition;
        }

        // The first release after both decoration counters reach 1 slides the table in over 3 s.
        // Its completion enables cloudMove on the object named line, shows the tab button and
        // starts the wheels.
        if (countDecoration1 >=1&&countDecoration2>=1 && !tabProcessStart)
        {
            tabProcessStart = true;
			GameObject.Find ("table").transform.DOMoveX (-0.08472794f, 3f).OnComplete(delegate() {
				GameObject.Find ("line").GetComponent<cloudMove> ().enabled = true;
                btnTab.GetComponent<SpriteRenderer>().enabled = true;
                btnTab.GetComponent<Animator>().enabled = true;
                isTableWeheelMove = true;
                isTouchEnabled = true;
            });
        }

       
        if (selectedItem != null)
        {
            isTouchEnabled = true;
            GameObject.Find("Patato-indication").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("Patato-indication").GetComponent<Animator>().enabled = false;
            selectedItem.GetComponent<Animator>().enabled = true;
            selectedItem.transform.position = savedPosition;
            selectedItem = null;
        }
    }
}
