/*
 * Checks the loss conditions for characters that must stay alive. Once GameManager.GameStart is
 * set, it turns each Object and the teammate to face Target, which defaults to the player. It also
 * hides Objects whose CharacterDamage has 0.1 hit points or fewer and mirrors the teammate's
 * health on a child Slider. Civilian sliders and deaths are checked whether or not GameStart is
 * set. A teammate or civilian death calls LevelFailed, which reports to GameManager once and sets
 * levelstate to 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class LeveltypeDesign : MonoBehaviour
{


    public GameObject Target;
    public GameObject[] Object;

    public CharacterDamage[] Civilians;
    public GameObject teammate;
    private GameManager Manager;
    private bool Gamefinish;
    private int CurrentLevel;
    [HideInInspector]
    public int levelstate;
    private int Dead = 0;
    // Use this for initialization
    void Start()
    {
        CurrentLevel = PlayerPrefs.GetInt("CurrentLevel") - 1;
        // A GameManager must exist in the scene, because the Target fallback below reads its
        // player.
        Manager = (GameManager)FindObjectOfType(typeof(GameManager));
        Gamefinish = false;
        // Stays 2 while the level runs. LevelFailed sets it to 1.
        levelstate = 2;
        Dead = 0;
        if (Target == null)
        {
            Target = Manager.fpsplayer.gameObject;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.GameStart)
        {
            // Turning to face the target stops after failure, but the hiding and slider updates
            // below keep running.
            if (!Gamefinish)
            {
                for (int i = 0; i < Object.Length; i++)
                {
                    if (Object[i] != null && Target != null)
                    {
                        Object[i].transform.LookAt(Target.transform);
                    }
                }
                if (teammate != null && Target != null)
                {
                    teammate.transform.LookAt(Target.transform);
                }
            }
            if (Object.Length > 0)
            {
                for (int i = 0; i < Object.Length; i++)
                {
                    // The hit points come from the nearest CharacterDamage on the object or its
                    // ancestors. The 0.1 threshold counts any near-zero health as dead.
                    if (Object[i] != null && Object[i].GetComponentInParent<CharacterDamage>().hitPoints <= 0.1f && Object[i].activeSelf)
                    {
                        Object[i].SetActive(false);
                    }
                }

            }
            if (teammate != null)
            {
                // The slider is expected at child index 1, so a teammate needs at least two
                // children.
                if (teammate.transform.childCount > 1)
                {
                    teammate.transform.GetChild(1).GetComponent<Slider>().value = teammate.transform.parent.GetComponent<CharacterDamage>().hitPoints;
                }
                // The teammate's health is read from its parent's CharacterDamage, the same object
                // Gameplaystart activates.
                if (teammate.transform.parent.GetComponent<CharacterDamage>().hitPoints <= 0.1f && !Gamefinish)
                {
                    LevelFailed("The one whom you are supposed to protect, got killed.");
                }
            }

        }
        if (Civilians.Length > 0 && !Gamefinish)
        {
            for (int i = 0; i < Civilians.Length; i++)
            {
                // Each civilian's slider sits at child 1 of child 1. Both child-count checks must
                // pass before it is updated.
                if (Civilians[i].gameObject.transform.childCount > 1)
                {
                    if (Civilians[i].gameObject.transform.GetChild(1).childCount > 1)
                    {
                        Civilians[i].gameObject.transform.GetChild(1).GetChild(1).GetComponent<Slider>().value = Civilians[i].hitPoints;
                    }
                }
                // The loop keeps running after a death, but the guard in LevelFailed stops any
                // repeat report.
                if (Civilians[i].hitPoints <= 0.1f)
                {
                    LevelFailed("A civilian lost his life. Next time protect them.");
                }
            }
        }
    }


    public void Gameplaystart()
    {

        for (int i = 0; i < Object.Length; i++)
        {
            if (Object[i] != null)
            {
                Object[i].transform.parent.gameObject.SetActive(true);
            }
        }
        if (teammate != null)
        {
            teammate.transform.parent.gameObject.SetActive(true);
        }
    }
    void LevelFailed(string msg)
    {
        if (!Gamefinish)
        {
            // Setting the flag before reporting means Manager.LevelFailed runs at most once per
            // level.
            Gamefinish = true;
            levelstate = 1;
            Manager.LevelFailed(msg);
        }
    }
}
