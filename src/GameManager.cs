/*
 * Keeps game-wide flags and counters in one shared object that any script reaches through
 * Instance, which creates it on first use.
 */
using UnityEngine;

public class GameManager
{
    /// <summary>
    /// Static, so the object and its values stay alive across scene loads for as long as the
    /// process runs.
    /// </summary>
    private static GameManager instance;
    public bool firsttimetag = true;
    public bool showtag=false;
    public string objName = "Model_Trucks_Flatbed";
    public bool arrowPos=false;
    public int parkCounter = 0;
    public int rockCounter = 0;
    public bool onceTime = true;
    public bool nextLevel = false;
    public bool stopRePos=false;
    public bool liftslabs=false;
    public int countSlabs=0;
    public bool rotArrows=false;
    public bool first = false;
    public bool ShowButtons = false;
    public bool firstArrow = false;
    public bool secArrow=false;
    public int countCont=0;
    public int eighthlevelCounter;
    public int eighthlevelCounter1;
    public int eighthlevelCounter2;
    public int countContainers = 0;
    public bool showCraneControls = false;
    public bool FadeProcess;
    public bool firstCarKin=false,secCarKin=false;
    public bool b_ExitDialogEnable = false;
    public bool showbar = false;

    /// <summary>
    /// Private, so Instance is the only way to get an object.
    /// </summary>
    private GameManager()
    {

    }

    public static GameManager Instance
    {
        get {
            // The first read builds the object with the field defaults above, and every later read
            // returns that same object.
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}
