using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Easy-level computer player for the single-player board. It acts only while DrawDots_1P.player is
/// "blue" and hands the turn back by setting it to "red". It shares the board through the static
/// lists in DrawDots_1P and the next-move fields in TouchControls_1P.
/// </summary>
public class DrawRandomLine_Easy : MonoBehaviour
{

    // Instantiation objects.
    public GameObject blackLine;
    public GameObject blueBox;

    // Arrays.
    Collider[] colliders;

    // GameObject.
    GameObject currentObject;

    // Random numbers.
    int randomCheckForBox;

    /// <summary>
    /// The bot removes itself unless a difficulty is stored and that value is neither 1 nor 2. Any
    /// other stored value, including 0, keeps it running.
    /// </summary>
    void Start()
    {

        // Check if the game is in easy mode or not.
        string playerDifficulty = "playerDifficulty";
        // If the key has never been saved, the component is destroyed as well, so a fresh install
        // gets no easy bot.
        if (PlayerPrefs.HasKey(playerDifficulty) == true)
        {
            if (PlayerPrefs.GetInt(playerDifficulty) == 1 || PlayerPrefs.GetInt(playerDifficulty) == 2)
            {
                
                // Destroy(this) removes only this component. The GameObject and its other scripts
                // stay alive.
                Destroy(this);

            }
        }
        else
        {
            
            Destroy(this);

        }


    }

    /// <summary>
    /// One bot move is made per frame for as long as the player is "blue". A move that completes a
    /// box leaves the player unchanged, so the bot moves again on the next frame.
    /// </summary>
    void Update()
    {

        if (DrawDots_1P.player == "blue")
        {

            // This logs every frame of the bot's turn, not once per turn.
            Debug.Log("blue's work started...");

            // Random.Range with ints excludes the upper bound, so this yields 0, 1 or 2. That
            // gives checkForBox a one-in-three chance per frame.
            randomCheckForBox = UnityEngine.Random.Range(0, 3);

            // On the other two thirds of frames the bot skips closing three-sided boxes, which
            // keeps the easy level beatable.
            if (randomCheckForBox == 0)
            {
                // The random line below is drawn in the same frame whether or not a box was closed
                // here. A closed box shrank the list, so the random line is drawn anew for it.
                if (checkForBox())
                {

                    Debug.Log("checkForBox success..");

                    if (TouchControls_1P.randomHorizVert == 0)
                    {
                        TouchControls_1P.randomLine = UnityEngine.Random.Range(0, DrawDots_1P.horizQuadsList.Count);
                    }
                    else
                    {
                        TouchControls_1P.randomLine = UnityEngine.Random.Range(0, DrawDots_1P.vertQuadsList.Count);
                    }

                }
            }

            // 0 means the pending random line is an index into horizQuadsList. Any other value
            // means it indexes vertQuadsList.
            if (TouchControls_1P.randomHorizVert == 0)
            {

                // The count is taken once before the loop. That is only valid because the loop
                // breaks right after its single RemoveAt.
                int horizCount = DrawDots_1P.horizQuadsList.Count;

                // The match is made by position rather than by using randomLine directly. Any quad
                // sharing that position is treated as the chosen line.
                for (int horizLines = 0; horizLines < horizCount; horizLines++)
                {

                    // Getting the position of the quad.
                    Vector3 horizQuadPos = DrawDots_1P.horizQuadsList[horizLines].transform.position;

                    // Checking if the random line is in the list.
                    if (horizQuadPos == DrawDots_1P.horizQuadsList[TouchControls_1P.randomLine].transform.position)
                    {

                        // Creating the line on the sure quad position.
                        Instantiate(blackLine, horizQuadPos, DrawDots_1P.horizQuadsList[horizLines].transform.rotation);

                        // Destroying the quad and removing from the list.
                        Destroy(DrawDots_1P.horizQuadsList[horizLines]);
                        // RemoveAt shifts later quads down one index. The break at the end of this
                        // block keeps the stale horizCount from being used afterwards.
                        DrawDots_1P.horizQuadsList.RemoveAt(horizLines);

                        // Getting the positions of all surround lines.
                        Vector3 lineTop = new Vector3(horizQuadPos.x, horizQuadPos.y + DrawDots_1P.gap, horizQuadPos.z);
                        // A horizontal line borders one box above and one below. Each box is
                        // checked by its far parallel line (a whole gap away) and its two vertical
                        // sides (half a gap across, half a gap up or down). With gap 2 and the
                        // quad at (0,0): top (0,2), topLeft (-1,1), topRight (1,1), and the upper
                        // box centre is (0,1).
                        Vector3 lineTopLeft = new Vector3(horizQuadPos.x - (DrawDots_1P.gap / 2), horizQuadPos.y + (DrawDots_1P.gap / 2), horizQuadPos.z);
                        Vector3 lineTopRight = new Vector3(horizQuadPos.x + (DrawDots_1P.gap / 2), horizQuadPos.y + (DrawDots_1P.gap / 2), horizQuadPos.z);
                        // These are the mirror image for the box below. With gap 2 and the quad at
                        // (0,0): bot (0,-2), botLeft (-1,-1), botRight (1,-1).
                        Vector3 lineBot = new Vector3(horizQuadPos.x, horizQuadPos.y - DrawDots_1P.gap, horizQuadPos.z);
                        Vector3 lineBotLeft = new Vector3(horizQuadPos.x - (DrawDots_1P.gap / 2), horizQuadPos.y - (DrawDots_1P.gap / 2), horizQuadPos.z);
                        Vector3 lineBotRight = new Vector3(horizQuadPos.x + (DrawDots_1P.gap / 2), horizQuadPos.y - (DrawDots_1P.gap / 2), horizQuadPos.z);

                        // Bool for checking box.
                        bool lineTopExists = false,  lineTopLeftExists = false,  lineTopRightExists = false,
                             lineBotExists = false, lineBotLeftExists = false, lineBotRightExists = false;

                        // Checking if the lines touching the quad exists or not.
                        if ((colliders = Physics.OverlapSphere(horizQuadPos, 1.3f)).Length > 1)
                        {
                            
                            // The radius of 1.3 has to reach the far parallel line at a distance
                            // of gap and the side lines at about 0.71 × gap. Neighbours outside
                            // the sphere count as missing.
                            foreach (Collider collider in colliders)
                            {

                                // currentObject is a field, but it is only read inside this loop.
                                currentObject = collider.gameObject;

                                // Unity's Vector3 == compares with a small tolerance. The line
                                // prefabs therefore have to sit exactly on the same grid that the
                                // quad positions and gap produce.
                                if (currentObject.transform.position == lineTop)
                                {

                                    // Instantiated prefabs get "(Clone)" appended to their name.
                                    // Only drawn lines match this name, so untaken quads at the
                                    // same spot are ignored. Renaming the prefab or its instances
                                    // breaks box detection.
                                    if (currentObject.name == "blackLine(Clone)")
                                    {

                                        lineTopExists = true;

                                    }

                                }
                                else if (currentObject.transform.position == lineTopLeft)
                                {

                                    if (currentObject.name == "blackLine(Clone)")
                                    {

                                        lineTopLeftExists = true;

                                    }

                                }
                                else if (currentObject.transform.position == lineTopRight)
                                {

                                    if (currentObject.name == "blackLine(Clone)")
                                    {

                                        lineTopRightExists = true;

                                    }

                                }
                                else if (currentObject.transform.position == lineBot)
                                {

                                    if (currentObject.name == "blackLine(Clone)")
                                    {

                                        lineBotExists = true;

                                    }

                                }
                                else if (currentObject.transform.position == lineBotLeft)
                                {

                                    if (currentObject.name == "blackLine(Clone)")
                                    {

                                        lineBotLeftExists = true;

                                    }

                                }
                                else if (currentObject.transform.position == lineBotRight)
                                {

                                    if (currentObject.name == "blackLine(Clone)")
                                    {

                                        lineBotRightExists = true;

                                    }

                                }

                            }

                        }

                        //... and if all the lines exist then DrawBox.
                        bool nextPlayerOrNo = true;

                        // The upper box is scored only if all three of its other sides exist. The
                        // line just placed supplies the fourth side.
                        if(lineTopExists == true)
                        {

                            if(lineTopLeftExists == true)
                            {

                                if(lineTopRightExists == true)
                                {



                                    // Instantiating the box over the quad.
                                    Instantiate(blueBox, 
                                                    new Vector3(horizQuadPos.x, horizQuadPos.y + (DrawDots_1P.gap/2), horizQuadPos.z), 
                                                    this.gameObject.transform.rotation);

                                    // Increamenting the box count as well.
                                    UIManagerGameScene.blueBoxCounter += 1;

                                    // Changing the next player variable to false.
                                    nextPlayerOrNo = false;

                                    // Changing box exists to false again.
                                    lineTopExists = false;
                                    // These resets only affect locals that are not read again.
                                    lineTopLeftExists = false;
                                    lineTopRightExists = false;

                                }

                            }


                        }

                        // This is checked independently of the upper box, so one line can complete
                        // two boxes and add 2 to the count.
                        if(lineBotExists == true)
                        {

                            if(lineBotLeftExists == true)
                            {

                                if(lineBotRightExists == true)
                                {


                                    // Instantiating the box over the quad.
                                    Instantiate(blueBox,
                                                    new Vector3(horizQuadPos.x, horizQuadPos.y - (DrawDots_1P.gap / 2), horizQuadPos.z),
                                                    this.gameObject.transform.rotation);

                                    // Increamenting the box count as well.
                                    UIManagerGameScene.blueBoxCounter += 1;

                                    // Changing the next player variable to false.
                                    nextPlayerOrNo = false;

                                    // Changing box exists to false again.
                                    lineBotExists = false;
                                    lineBotLeftExists = false;
                                    lineBotRightExists = false;

                                }

                            }


                        }

                        // Defining next player.
                        if(nextPlayerOrNo == true)
                        {

                            // Defining next player once no box has been made.
                            DrawDots_1P.player = "red";

                            // Logging the new player's name.
                            Debug.Log("player changed to: " + DrawDots_1P.player);

                        }
                        else
                        {
                            // Choosing the next random line to be removed and deciding if vertical lines or horizontal lines.

                            // (1st case) list of horz quad lines reach zero then change randomHorzlen;
                            if (DrawDots_1P.horizQuadsList.Count <= 0 && DrawDots_1P.vertQuadsList.Count > 0)
                            {

                                // Random lines
                                TouchControls_1P.randomHorizVert = 1;

                            }

                            // (2nd case) list of vert quad lines reach zero then change randomHorzlen;
                            else if (DrawDots_1P.vertQuadsList.Count <= 0 && DrawDots_1P.horizQuadsList.Count > 0)
                            {

                                // Random lines
                                TouchControls_1P.randomHorizVert = 0;

                            }

                            // (3rd case) none of the lists have zero then continue the cycle.
                            else if (DrawDots_1P.horizQuadsList.Count > 0 && DrawDots_1P.vertQuadsList.Count > 0)
                            {

                                // Random lines
                                TouchControls_1P.randomHorizVert = UnityEngine.Random.Range(0, 2);


                            }

                            // Decide on random line.
                            if (TouchControls_1P.randomHorizVert == 0)
                            {

                                // The next line is picked now so the bot can keep moving next
                                // frame. Random.Range(0, 0) returns 0, so an empty list still
                                // yields index 0.
                                TouchControls_1P.randomLine = UnityEngine.Random.Range(0, DrawDots_1P.horizQuadsList.Count);

                            }
                            else
                            {

                                // If both lists are empty, none of the cases above changes
                                // randomHorizVert, and this keeps the previous side.
                                TouchControls_1P.randomLine = UnityEngine.Random.Range(0, DrawDots_1P.vertQuadsList.Count);

                            }

                        }

                        // If found the corresponding line then stop finding.
                        break;

                    } // quad position to match the random line.

                } // All horizontal lines.

            }
            else
            {

                // This mirrors the horizontal branch. A vertical line borders one box to the left
                // and one to the right.
                int vertCount = DrawDots_1P.vertQuadsList.Count;

                for (int vertLines = 0; vertLines < vertCount; vertLines++)
                {

                    // Getting the position of the quad.
                    Vector3 vertQuadPos = DrawDots_1P.vertQuadsList[vertLines].transform.position;

                    // Checking if the random line is in the list.
                    if (vertQuadPos == DrawDots_1P.vertQuadsList[TouchControls_1P.randomLine].transform.position)
                    {

                        // Creating the line on the sure quad position.
                        Instantiate(blackLine, vertQuadPos, DrawDots_1P.vertQuadsList[vertLines].transform.rotation);

                        // Destroying the quad and removing from the list.
                        Destroy(DrawDots_1P.vertQuadsList[vertLines]);
                        // The shift and stale vertCount caveats from the horizontal branch apply
                        // here too.
                        DrawDots_1P.vertQuadsList.RemoveAt(vertLines);

                        // Getting the positions of all surround lines.
                        Vector3 lineLeft = new Vector3(vertQuadPos.x - DrawDots_1P.gap, vertQuadPos.y, vertQuadPos.z);
                        // Left box sides: the far vertical line a whole gap left, plus the top and
                        // bottom horizontal sides half a gap left and half a gap up or down. With
                        // gap 2 and the quad at (0,0): left (-2,0), leftTop (-1,1), leftBot
                        // (-1,-1), and the box centre is (-1,0).
                        Vector3 lineLeftTop = new Vector3(vertQuadPos.x - (DrawDots_1P.gap / 2), vertQuadPos.y + (DrawDots_1P.gap / 2), vertQuadPos.z);
                        Vector3 lineLeftBot = new Vector3(vertQuadPos.x - (DrawDots_1P.gap / 2), vertQuadPos.y - (DrawDots_1P.gap / 2), vertQuadPos.z);

                        // These mirror the left box. With gap 2 and the quad at (0,0): right
                        // (2,0), rightTop (1,1), rightBot (1,-1).
                        Vector3 lineRight = new Vector3(vertQuadPos.x + DrawDots_1P.gap, vertQuadPos.y, vertQuadPos.z);
                        Vector3 lineRightTop = new Vector3(vertQuadPos.x + (DrawDots_1P.gap / 2), vertQuadPos.y + (DrawDots_1P.gap / 2), vertQuadPos.z);
                        Vector3 lineRightBot = new Vector3(vertQuadPos.x + (DrawDots_1P.gap / 2), vertQuadPos.y - (DrawDots_1P.gap / 2), vertQuadPos.z);

                        // Bool for checking box.
                        bool lineLeftExists = false, lineLeftTopExists = false, lineLeftBotExists = false,
                             lineRightExists = false, lineRightTopExists = false, lineRightBotExists = false;

                        // Checking if the lines touching the quad exists or not.
                        if ((colliders = Physics.OverlapSphere(vertQuadPos, 1.3f)).Length > 1)
                        {

                            // The radius and name rules from the horizontal scan apply here too.
                            foreach (Collider collider in colliders)
                            {

                                currentObject = collider.gameObject;

                                if (currentObject.transform.position == lineLeft)
                                {

                                    if (currentObject.name == "blackLine(Clone)")
                                    {

                                        lineLeftExists = true;

                                    }

                                }
                                else if (currentObject.transform.position == lineLeftTop)
                                {

                                    if (currentObject.name == "blackLine(Clone)")
                                    {

                                        lineLeftTopExists = true;

                                    }

                                }
                                else if (currentObject.transform.position == lineLeftBot)
                                {

                                    if (currentObject.name == "blackLine(Clone)")
                                    {

                                        lineLeftBotExists = true;

                                    }

                                }
                                else if (currentObject.transform.position == lineRight)
                                {

                                    if (currentObject.name == "blackLine(Clone)")
                                    {

                                        lineRightExists = true;

                                    }

                                }
                                else if (currentObject.transform.position == lineRightTop)
                                {

                                    if (currentObject.name == "blackLine(Clone)")
                                    {

                                        lineRightTopExists = true;

                                    }

                                }
                                else if (currentObject.transform.position == lineRightBot)
                                {

                                    if (currentObject.name == "blackLine(Clone)")
                                    {

                                        lineRightBotExists = true;

                                    }

                                }

                            }

                        }

                        //... and if all the lines exist then DrawBox.
                        bool nextPlayerOrNo = true;

                        // The left box is scored only when its three other sides are already
                        // drawn.
                        if (lineLeftExists == true)
                        {

                            if (lineLeftTopExists == true)
                            {

                                if (lineLeftBotExists == true)
                                {



                                    // Instantiating the box over the quad.
                                    Instantiate(blueBox,
                                                    new Vector3(vertQuadPos.x - DrawDots_1P.gap / 2, vertQuadPos.y, vertQuadPos.z),
                                                    this.gameObject.transform.rotation);

                                    // Increamenting the box count as well.
                                    UIManagerGameScene.blueBoxCounter += 1;

                                    // Changing the next player variable to false.
                                    nextPlayerOrNo = false;

                                    // Changing box exists to false again.
                                    lineLeftExists = false;
                                    lineLeftTopExists = false;
                                    lineLeftBotExists = false;

                                }

                            }


                        }
                        // The right box is checked independently, so a single vertical line can
                        // score two boxes.
                        if (lineRightExists == true)
                        {

                            if (lineRightTopExists == true)
                            {

                                if (lineRightBotExists == true)
                                {

                                    // Instantiating the box over the quad.
                                    Instantiate(blueBox,
                                                    new Vector3(vertQuadPos.x + DrawDots_1P.gap / 2, vertQuadPos.y, vertQuadPos.z),
                                                    this.gameObject.transform.rotation);

                                    // Increamenting the box count as well.
                                    UIManagerGameScene.blueBoxCounter += 1;

                                    // Changing the next player variable to false.
                                    nextPlayerOrNo = false;

                                    // Changing box exists to false again.
                                    lineRightExists = false;
                                    lineRightTopExists = false;
                                    lineRightBotExists = false;

                                }

                            }


                        }

                        // Defining next player.
                        if (nextPlayerOrNo == true)
                        {

                            // Defining next player once no box has been made.
                            DrawDots_1P.player = "red";

                            // Logging the new player's name.
                            Debug.Log("player changed to: " + DrawDots_1P.player);

                        }
                        else
                        {
                            // Choosing the next random line to be removed and deciding if vertical lines or horizontal lines.

                            // (1st case) list of horz quad lines reach zero then change randomHorzlen;
                            if (DrawDots_1P.horizQuadsList.Count <= 0 && DrawDots_1P.vertQuadsList.Count > 0)
                            {

                                // Random lines
                                TouchControls_1P.randomHorizVert = 1;

                            }

                            // (2nd case) list of vert quad lines reach zero then change randomHorzlen;
                            else if (DrawDots_1P.vertQuadsList.Count <= 0 && DrawDots_1P.horizQuadsList.Count > 0)
                            {

                                // Random lines
                                TouchControls_1P.randomHorizVert = 0;

                            }

                            // (3rd case) none of the lists have zero then continue the cycle.
                            else if (DrawDots_1P.horizQuadsList.Count > 0 && DrawDots_1P.vertQuadsList.Count > 0)
                            {

                                // Random lines
                                TouchControls_1P.randomHorizVert = UnityEngine.Random.Range(0, 2);


                            }


                            // Decide on random line.
                            if (TouchControls_1P.randomHorizVert == 0)
                            {

                                // The next line is chosen the same way as in the horizontal
                                // branch, so a completed box lets the bot move again next frame.
                                TouchControls_1P.randomLine = UnityEngine.Random.Range(0, DrawDots_1P.horizQuadsList.Count);

                            }
                            else
                            {

                                TouchControls_1P.randomLine = UnityEngine.Random.Range(0, DrawDots_1P.vertQuadsList.Count);

                            }

                        }

                        // If found the corresponding line then stop finding.
                        break;

                    } // quad position to match the random line.

                } // All vertical lines.

            } // checking vertical or horizontal line.

        }

    }

    /// <summary>
    /// This closes the first box found that already has three sides, but only among quads on the
    /// side given by randomHorizVert. It returns true after closing one, or after two if a single
    /// line finishes both neighbours. It returns false when nothing on that side can be closed.
    /// </summary>
    public bool checkForBox()
    {

        // Slow down the bot.
        Delay(250);

        Debug.Log("came in checkForBox()..");

        // Intiate variables.
        bool boxFound = false;

        // Only one orientation is searched per call. A three-sided box whose missing side lies in
        // the other list is not found here.
        if (TouchControls_1P.randomHorizVert == 0)
        {

            // horizCount is re-read after each removal, but every removal is followed by a return,
            // so the scan never continues past a change.
            int horizCount = DrawDots_1P.horizQuadsList.Count;

            // Here will try to draw box if the quad box has 3 or 4 lines surrounded.
            for (int horizQuads = 0; horizQuads < horizCount; horizQuads++)
            {

                // RESET DEFAULT.
                boxFound = false;

                // Bool for checking box.
                bool lineTopExists = false, lineTopLeftExists = false, lineTopRightExists = false,
                     lineBotExists = false, lineBotLeftExists = false, lineBotRightExists = false;

                // Getting the position of the quad.
                Vector3 horizQuadPos = DrawDots_1P.horizQuadsList[horizQuads].transform.position;

                // Getting the positions of all surround lines.
                Vector3 lineTop = new Vector3(horizQuadPos.x, horizQuadPos.y + DrawDots_1P.gap, horizQuadPos.z);
                // These offsets are the same as the ones used when a random line is drawn. If gap
                // or the grid layout changes, both places must change together.
                Vector3 lineTopLeft = new Vector3(horizQuadPos.x - (DrawDots_1P.gap / 2), horizQuadPos.y + (DrawDots_1P.gap / 2), horizQuadPos.z);
                Vector3 lineTopRight = new Vector3(horizQuadPos.x + (DrawDots_1P.gap / 2), horizQuadPos.y + (DrawDots_1P.gap / 2), horizQuadPos.z);
                Vector3 lineBot = new Vector3(horizQuadPos.x, horizQuadPos.y - DrawDots_1P.gap, horizQuadPos.z);
                Vector3 lineBotLeft = new Vector3(horizQuadPos.x - (DrawDots_1P.gap / 2), horizQuadPos.y - (DrawDots_1P.gap / 2), horizQuadPos.z);
                Vector3 lineBotRight = new Vector3(horizQuadPos.x + (DrawDots_1P.gap / 2), horizQuadPos.y - (DrawDots_1P.gap / 2), horizQuadPos.z);

                // Checking if the lines touching the quad exists or not.
                if ((colliders = Physics.OverlapSphere(horizQuadPos, 1.3f)).Length > 1)
                {

                    // Detection relies on the same tolerance-based position match and
                    // "blackLine(Clone)" name as in Update.
                    foreach (Collider collider in colliders)
                    {

                        currentObject = collider.gameObject;

                        if (currentObject.transform.position == lineTop)
                        {

                            if (currentObject.name == "blackLine(Clone)")
                            {

                                lineTopExists = true;

                            }

                        }
                        else if (currentObject.transform.position == lineTopLeft)
                        {

                            if (currentObject.name == "blackLine(Clone)")
                            {

                                lineTopLeftExists = true;

                            }

                        }
                        else if (currentObject.transform.position == lineTopRight)
                        {

                            if (currentObject.name == "blackLine(Clone)")
                            {

                                lineTopRightExists = true;

                            }

                        }
                        else if (currentObject.transform.position == lineBot)
                        {

                            if (currentObject.name == "blackLine(Clone)")
                            {

                                lineBotExists = true;

                            }

                        }
                        else if (currentObject.transform.position == lineBotLeft)
                        {

                            if (currentObject.name == "blackLine(Clone)")
                            {

                                lineBotLeftExists = true;

                            }

                        }
                        else if (currentObject.transform.position == lineBotRight)
                        {

                            if (currentObject.name == "blackLine(Clone)")
                            {

                                lineBotRightExists = true;

                            }

                        }

                    }

                }

                // Case 1 : if all lines top bot are true then draw both boxes.
                if (lineTopExists == true)
                {

                    // The two-box case has to be tested before the single-box cases. Otherwise a
                    // line completing both neighbours would score only the upper one.
                    if (lineTopLeftExists == true)
                    {

                        if (lineTopRightExists == true)
                        {

                            if (lineBotExists == true)
                            {

                                if (lineBotLeftExists == true)
                                {

                                    if (lineBotRightExists == true)
                                    {

                                        // Destroying the quad.
                                        Destroy(DrawDots_1P.horizQuadsList[horizQuads]);

                                        // Placing a line over there.
                                        Instantiate(blackLine, horizQuadPos, DrawDots_1P.horizQuadsList[horizQuads].transform.rotation);

                                        // Making boxes.
                                        Instantiate(blueBox,
                                            new Vector3(horizQuadPos.x, horizQuadPos.y + (DrawDots_1P.gap / 2), horizQuadPos.z),
                                            DrawDots_1P.horizQuadsList[horizQuads].transform.rotation);

                                        Instantiate(blueBox,
                                            new Vector3(horizQuadPos.x, horizQuadPos.y - (DrawDots_1P.gap / 2), horizQuadPos.z),
                                            DrawDots_1P.horizQuadsList[horizQuads].transform.rotation);


                                        // Two boxes are scored because this one line closes both
                                        // the upper and the lower box.
                                        UIManagerGameScene.blueBoxCounter += 2;


                                        // After placing the both boxes then make default.
                                        DrawDots_1P.horizQuadsList.RemoveAt(horizQuads);
                                        horizQuads--;


                                        // HORIZONTAL LINES COUNT.
                                        horizCount = DrawDots_1P.horizQuadsList.Count;

                                        // RESET DEFAULT HORIZONTAL LINES.
                                        lineTopExists = false; lineTopLeftExists = false; lineTopRightExists = false;

                                        lineBotExists = false; lineBotLeftExists = false; lineBotRightExists = false;

                                        // Return bool true;
                                        boxFound = true;

                                        // Only one line is drawn per call, so a second closable
                                        // box waits for a later call.
                                        return boxFound;


                                    }

                                }


                            }

                        }

                    }

                }

                // Case 2 : if only top lines are true then draw top box.
                if (lineTopExists == true)
                {

                    // This is reached only when the lower box is not also complete, so the upper
                    // box is scored alone.
                    if (lineTopLeftExists == true)
                    {

                        if (lineTopRightExists == true)
                        {

                            //Destroying the quad.
                            Destroy(DrawDots_1P.horizQuadsList[horizQuads]);

                            // Placing a line over there.
                            Instantiate(blackLine, horizQuadPos, DrawDots_1P.horizQuadsList[horizQuads].transform.rotation);

                            // Making box.
                            Instantiate(blueBox,
                                new Vector3(horizQuadPos.x, horizQuadPos.y + (DrawDots_1P.gap / 2), horizQuadPos.z),
                                DrawDots_1P.horizQuadsList[horizQuads].transform.rotation);

                            UIManagerGameScene.blueBoxCounter++;

                            // After placing the box then make default.
                            DrawDots_1P.horizQuadsList.RemoveAt(horizQuads);
                            horizQuads--;


                            // HORIZONTAL LINES COUNT.
                            horizCount = DrawDots_1P.horizQuadsList.Count;

                            // RESET DEFAULT HORIZONTAL LINES.
                            lineTopExists = false; lineTopLeftExists = false; lineTopRightExists = false;

                            // Return bool true;
                            boxFound = true;

                            return boxFound;

                        }

                    }


                }

                // Case 3 : if only bot lines are true then draw bot box.
                if (lineBotExists == true)
                {

                    // This is reached only when the upper box was not complete, so the lower box
                    // is scored alone.
                    if (lineBotLeftExists == true)
                    {

                        if (lineBotRightExists == true)
                        {

                            // Destroying the quad.
                            Destroy(DrawDots_1P.horizQuadsList[horizQuads]);


                            // Placing a line over there.
                            Instantiate(blackLine, horizQuadPos, DrawDots_1P.horizQuadsList[horizQuads].transform.rotation);

                            // Making box.
                            Instantiate(blueBox,
                                new Vector3(horizQuadPos.x, horizQuadPos.y - (DrawDots_1P.gap / 2), horizQuadPos.z),
                                DrawDots_1P.horizQuadsList[horizQuads].transform.rotation);


                            UIManagerGameScene.blueBoxCounter++;



                            // After placing the box then make default.
                            DrawDots_1P.horizQuadsList.RemoveAt(horizQuads);
                            horizQuads--;


                            // HORIZONTAL LINES COUNT.
                            horizCount = DrawDots_1P.horizQuadsList.Count;


                            // RESET DEFAULT HORIZONTAL LINES.
                            lineBotExists = false; lineBotLeftExists = false; lineBotRightExists = false;

                            // Return bool true;
                            boxFound = true;

                            return boxFound;

                        }

                    }


                }


            }

            // Choosing the next random line to be removed and deciding if vertical lines or horizontal lines.
            if (TouchControls_1P.randomHorizVert == 0)
            {

                // The scan found nothing, so a fresh random index is drawn. The common block after
                // the if/else then replaces it.
                TouchControls_1P.randomLine = UnityEngine.Random.Range(0, DrawDots_1P.horizQuadsList.Count);

            }
            else
            {

                TouchControls_1P.randomLine = UnityEngine.Random.Range(0, DrawDots_1P.vertQuadsList.Count);

            }

        } // checking vertical or horizontal line.
        else
        {

            // Vertical counterpart of the scan above. It uses left and right boxes instead of top
            // and bottom.
            int vertCount = DrawDots_1P.vertQuadsList.Count;

            // Here will try to draw box if the quad box has 3 or 4 lines surrounded.
            for (int vertQuads = 0; vertQuads < vertCount; vertQuads++)
            {

                // RESET DEFAULT.
                boxFound = false;

                // Bool for checking box.
                bool lineLeftExists = false, lineLeftTopExists = false, lineLeftBotExists = false,
                     lineRightExists = false, lineRightTopExists = false, lineRightBotExists = false;

                // Getting the position of the quad.
                Vector3 vertQuadPos = DrawDots_1P.vertQuadsList[vertQuads].transform.position;

                // Getting the positions of all surround lines.
                Vector3 lineLeft = new Vector3(vertQuadPos.x - DrawDots_1P.gap, vertQuadPos.y, vertQuadPos.z);
                // With gap 2 and the quad at (0,0): left (-2,0), leftTop (-1,1), leftBot (-1,-1).
                // The right side mirrors these around x = 0.
                Vector3 lineLeftTop = new Vector3(vertQuadPos.x - (DrawDots_1P.gap / 2), vertQuadPos.y + (DrawDots_1P.gap / 2), vertQuadPos.z);
                Vector3 lineLeftBot = new Vector3(vertQuadPos.x - (DrawDots_1P.gap / 2), vertQuadPos.y - (DrawDots_1P.gap / 2), vertQuadPos.z);

                Vector3 lineRight = new Vector3(vertQuadPos.x + DrawDots_1P.gap, vertQuadPos.y, vertQuadPos.z);
                Vector3 lineRightTop = new Vector3(vertQuadPos.x + (DrawDots_1P.gap / 2), vertQuadPos.y + (DrawDots_1P.gap / 2), vertQuadPos.z);
                Vector3 lineRightBot = new Vector3(vertQuadPos.x + (DrawDots_1P.gap / 2), vertQuadPos.y - (DrawDots_1P.gap / 2), vertQuadPos.z);


                // Checking if the lines touching the quad exists or not.
                if ((colliders = Physics.OverlapSphere(vertQuadPos, 1.3f)).Length > 1)
                {

                    // A neighbour counts only if a drawn line sits exactly on the expected
                    // position.
                    foreach (Collider collider in colliders)
                    {

                        currentObject = collider.gameObject;

                        if (currentObject.transform.position == lineLeft)
                        {

                            if (currentObject.name == "blackLine(Clone)")
                            {

                                lineLeftExists = true;

                            }

                        }
                        else if (currentObject.transform.position == lineLeftTop)
                        {

                            if (currentObject.name == "blackLine(Clone)")
                            {

                                lineLeftTopExists = true;

                            }

                        }
                        else if (currentObject.transform.position == lineLeftBot)
                        {

                            if (currentObject.name == "blackLine(Clone)")
                            {

                                lineLeftBotExists = true;

                            }

                        }
                        else if (currentObject.transform.position == lineRight)
                        {

                            if (currentObject.name == "blackLine(Clone)")
                            {

                                lineRightExists = true;

                            }

                        }
                        else if (currentObject.transform.position == lineRightTop)
                        {

                            if (currentObject.name == "blackLine(Clone)")
                            {

                                lineRightTopExists = true;

                            }

                        }
                        else if (currentObject.transform.position == lineRightBot)
                        {

                            if (currentObject.name == "blackLine(Clone)")
                            {

                                lineRightBotExists = true;

                            }

                        }

                    }

                }

                // Case 1 : if all lines left right are true then draw both boxes.
                if (lineLeftExists == true)
                {

                    // Both boxes are tested first so that a line finishing both neighbours scores
                    // two.
                    if (lineLeftTopExists == true)
                    {

                        if (lineLeftBotExists == true)
                        {

                            if (lineRightExists == true)
                            {

                                if (lineRightTopExists == true)
                                {

                                    if (lineRightBotExists == true)
                                    {

                                        // Destroy the quad.
                                        Destroy(DrawDots_1P.vertQuadsList[vertQuads]);

                                        // Placing a line over there.
                                        Instantiate(blackLine, vertQuadPos, DrawDots_1P.vertQuadsList[vertQuads].transform.rotation);

                                        // Making boxes.
                                        Instantiate(blueBox,
                                            new Vector3(vertQuadPos.x - (DrawDots_1P.gap / 2), vertQuadPos.y, vertQuadPos.z),
                                            DrawDots_1P.vertQuadsList[vertQuads].transform.rotation);

                                        Instantiate(blueBox,
                                            new Vector3(vertQuadPos.x + (DrawDots_1P.gap / 2), vertQuadPos.y, vertQuadPos.z),
                                            DrawDots_1P.vertQuadsList[vertQuads].transform.rotation);


                                        // One line closed two boxes, so the count goes up by two.
                                        UIManagerGameScene.blueBoxCounter += 2;


                                        // After placing the both boxes then make default.
                                        DrawDots_1P.vertQuadsList.RemoveAt(vertQuads);
                                        vertQuads--;


                                        // VERTICAL LINES COUNT.
                                        vertCount = DrawDots_1P.vertQuadsList.Count;

                                        // RESET DEFAULT VERTICAL LINES.
                                        lineLeftExists = false; lineLeftTopExists = false; lineLeftBotExists = false;

                                        lineRightExists = false; lineRightTopExists = false; lineRightBotExists = false;

                                        // Return bool true;
                                        boxFound = true;

                                        return boxFound;


                                    }

                                }


                            }

                        }

                    }

                }

                // Case 2 : if only left lines are true then draw left box.
                if (lineLeftExists == true)
                {

                    // This is reached only when the right box is not also complete.
                    if (lineLeftTopExists == true)
                    {

                        if (lineLeftBotExists == true)
                        {

                            //Destroying the quad.
                            Destroy(DrawDots_1P.vertQuadsList[vertQuads]);

                            // Placing a line over there.
                            Instantiate(blackLine, vertQuadPos, DrawDots_1P.vertQuadsList[vertQuads].transform.rotation);

                            // Making box.
                            Instantiate(blueBox,
                                new Vector3(vertQuadPos.x - (DrawDots_1P.gap / 2), vertQuadPos.y, vertQuadPos.z),
                                DrawDots_1P.vertQuadsList[vertQuads].transform.rotation);

                            UIManagerGameScene.blueBoxCounter++;

                            // After placing the box then make default.
                            DrawDots_1P.vertQuadsList.RemoveAt(vertQuads);
                            vertQuads--;


                            // VERTICAL LINES COUNT.
                            vertCount = DrawDots_1P.vertQuadsList.Count;

                            // RESET DEFAULT VERTICAL LINES.
                            lineLeftExists = false; lineLeftTopExists = false; lineLeftBotExists = false;

                            // Return bool true;
                            boxFound = true;

                            return boxFound;

                        }

                    }


                }

                // Case 3 : if only right lines are true then draw right box.
                if (lineRightExists == true)
                {

                    // This is reached only when the left box was not complete.
                    if (lineRightTopExists == true)
                    {

                        if (lineRightBotExists == true)
                        {

                            // Destroying the quad.
                            Destroy(DrawDots_1P.vertQuadsList[vertQuads]);


                            // Placing a line over there.
                            Instantiate(blackLine, vertQuadPos, DrawDots_1P.vertQuadsList[vertQuads].transform.rotation);

                            // Making box.
                            Instantiate(blueBox,
                                new Vector3(vertQuadPos.x + (DrawDots_1P.gap / 2), vertQuadPos.y, vertQuadPos.z),
                                DrawDots_1P.vertQuadsList[vertQuads].transform.rotation);


                            UIManagerGameScene.blueBoxCounter++;



                            // After placing the box then make default.
                            DrawDots_1P.vertQuadsList.RemoveAt(vertQuads);
                            vertQuads--;


                            // VERTICAL LINES COUNT.
                            vertCount = DrawDots_1P.vertQuadsList.Count;


                            // RESET DEFAULT VERTICAL LINES.
                            lineRightExists = false; lineRightTopExists = false; lineRightBotExists = false;

                            // Return bool true;
                            boxFound = true;

                            return boxFound;

                        }

                    }


                }


            }

            // Choosing the next random line to be removed and deciding if vertical lines or horizontal lines.
            if (TouchControls_1P.randomHorizVert == 0)
            {

                // Any index drawn here is overwritten by the selection after this block.
                TouchControls_1P.randomLine = UnityEngine.Random.Range(0, DrawDots_1P.horizQuadsList.Count);

            }
            else
            {

                TouchControls_1P.randomLine = UnityEngine.Random.Range(0, DrawDots_1P.vertQuadsList.Count);

            }

        }

        // (1st case) list of horz quad lines reach zero then change randomHorzlen;
        if (TouchControls_1P.randomHorizVert == 0)
        {

            // If the current side has no quads left, the bot switches to the other side so the
            // next index refers to a non-empty list where possible.
            if (DrawDots_1P.horizQuadsList.Count <= 0)
            {

                // Random lines
                TouchControls_1P.randomHorizVert = 1;

            }

        }

        // (2nd case) list of vert quad lines reach zero then change randomHorzlen;
        else if (DrawDots_1P.vertQuadsList.Count <= 0)
        {

            // Random lines
            TouchControls_1P.randomHorizVert = 0;

        }

        // Decide on random line.
        if (TouchControls_1P.randomHorizVert == 0)
        {

            // Random.Range(0, n) returns 0..n-1, and returns 0 when n is 0. An empty list
            // therefore still produces index 0.
            TouchControls_1P.randomLine = UnityEngine.Random.Range(0, DrawDots_1P.horizQuadsList.Count);

        }
        else
        {

            TouchControls_1P.randomLine = UnityEngine.Random.Range(0, DrawDots_1P.vertQuadsList.Count);

        }

        // This is reached only when no three-sided box was closed, so it is always false here.
        return boxFound;

    }

    /// <summary>
    /// Spins until delayTime milliseconds have passed according to Environment.TickCount, keeping a
    /// core busy and blocking Unity's main loop for that long.
    /// </summary>
    public void Delay(int delayTime)
    {

        int Current_Time = System.Environment.TickCount;

        // Subtracting the two int tick values stays correct across the TickCount wrap-around,
        // because the difference is taken in unchecked int arithmetic.
        while (System.Environment.TickCount - Current_Time < delayTime) { }

    }

}
