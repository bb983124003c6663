/*
 * Plays the computer's blue side of a dots-and-boxes game on the grid DrawDots_1P builds, taking
 * slots out of its static horizontal and vertical quad lists as lines are drawn. While
 * DrawDots_1P.player is "blue", each Update first calls checkForBox until it returns false,
 * filling every slot that would close a box. It then draws the slot chosen by
 * TouchControls_1P.randomHorizVert and randomLine. Closed boxes are found by probing the six
 * neighbouring line centres with Physics.OverlapSphere; each spawns a blueBox and raises
 * UIManagerGameScene.blueBoxCounter. Blue keeps the turn only while its chosen line closes a box.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The pick that Update draws is whatever checkForBox last wrote into
/// TouchControls_1P.randomHorizVert and randomLine, so the two methods must run in that order
/// within one frame.
/// </summary>
public class DrawRandomLine : MonoBehaviour
{
    /// <summary>
    /// blackLine is spawned wherever blue draws or auto-fills a line, and blueBox at the centre of
    /// each box blue completes. Neighbour checks match the name "blackLine(Clone)", the name Unity
    /// gives to instances of a prefab called blackLine, so the prefab's name and that string must
    /// agree.
    /// </summary>
    public GameObject blackLine, blueBox;
    /// <summary>
    /// Scratch buffer shared by Update and checkForBox; every OverlapSphere call overwrites it, and
    /// nothing reads it across calls.
    /// </summary>
    Collider[] colliders;

    /// <summary>
    /// Scratch reference to the object behind the collider being examined, reassigned on each step
    /// of the collider loops.
    /// </summary>
    GameObject currentObject;

    // Start is called before the first frame update
    void Start() {
        // PlayerPrefs.GetInt returns 0 for a missing key, so the HasKey test keeps the bot active
        // when no difficulty was ever saved; only a stored 0 disables it.
        if(PlayerPrefs.HasKey("playerDifficulty") && PlayerPrefs.GetInt("playerDifficulty") == 0) {
            // Destroy(this) removes only this component, not its GameObject, so Update never runs
            // and this script plays no blue moves in that game.
            Destroy(this);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The check runs every frame. Each blue frame draws exactly one chosen line, and when that
        // line closes a box player stays "blue", so the next frame plays again.
        if(DrawDots_1P.player == "blue") {
            
            Debug.Log("blue's work started...");

            //this is for if a lines is inserted in the array but not where it's from
            bool topTLineFound = false;
            // The top* and btm* flags stand for the three other sides of the box above or below a
            // horizontal line, and the left* and right* flags do the same for the boxes beside a
            // vertical line. A box counts as closed by the new line only when all three of its
            // flags are set. Flags for the other orientation stay false for the whole frame.
            bool topLineFound = false;
            bool topTRLineFound = false;
            bool btmTLineFound = false;
            bool btmLineFound = false;
            bool btmTRLineFound = false;
            bool leftTLineFound = false;
            bool leftLineFound = false;
            bool leftBLineFound = false;
            bool rightTLineFound = false;
            bool rightLineFound = false;
            bool rightBLineFound = false;
            ////////////


            while(checkForBox()){

            };

            
            // Once the while loop has ended, checkForBox has returned false and has re-picked
            // randomHorizVert and randomLine. linePos keeps this transform's position only if no
            // list element matches; in that case no flag is set and no box is spawned.
            Vector3 linePos = transform.position;

            // 0 selects the horizontal list, and any other value selects the vertical one.
            if(TouchControls_1P.randomHorizVert == 0) {
                //loop for all the quads and line inserting
                foreach(GameObject line in DrawDots_1P.horizQuadsList) {
                    // Looks up the element at index randomLine by comparing positions. Each grid
                    // slot holds one quad, so the match is that element. Removing from the list
                    // inside the foreach is always followed by the break below, so enumeration
                    // never resumes over the changed list.
                    if(line.transform.position == DrawDots_1P.horizQuadsList[TouchControls_1P.randomLine].transform.position) {
                        // Taking the quad out of the list withdraws the slot from every later pick
                        // and scan.
                        DrawDots_1P.horizQuadsList.Remove(line);
                        // Unity only carries out Destroy after the current Update, so
                        // line.transform is still readable on the lines that follow.
                        Destroy(line);
                        Instantiate(blackLine, line.transform.position, line.transform.rotation);
                        linePos = line.transform.position;
                        // Example with gap 1.2: a horizontal quad at (-1.6, 2.1) gives topTLine
                        // (-1.6, 3.3), the horizontal edge above. topLine is (-2.2, 2.7) and
                        // topTRLine is (-1.0, 2.7), the left and right verticals of the box above.
                        // These match the spawn positions set up in DrawDots_1P.
                        Vector3 topTLine = new Vector3(line.transform.position.x, 
                                                                line.transform.position.y + DrawDots_1P.gap,
                                                                line.transform.position.z);
                        Vector3 topLine = new Vector3(line.transform.position.x - DrawDots_1P.gap / 2,
                                                                line.transform.position.y + DrawDots_1P.gap / 2,
                                                                line.transform.position.z);
                        Vector3 topTRLine = new Vector3(line.transform.position.x + DrawDots_1P.gap / 2,
                                                             line.transform.position.y + DrawDots_1P.gap / 2,
                                                                line.transform.position.z);
                        // For the same quad at (-1.6, 2.1), the box below has sides at (-1.6,
                        // 0.9), (-2.2, 1.5) and (-1.0, 1.5).
                        Vector3 btmTLine = new Vector3(line.transform.position.x, 
                                                                line.transform.position.y - DrawDots_1P.gap,
                                                                line.transform.position.z);
                        Vector3 btmLine = new Vector3(line.transform.position.x - DrawDots_1P.gap / 2,
                                                                line.transform.position.y - DrawDots_1P.gap / 2,
                                                                line.transform.position.z);
                        Vector3 btmTRLine = new Vector3(line.transform.position.x + DrawDots_1P.gap / 2,
                                                                line.transform.position.y - DrawDots_1P.gap / 2,
                                                                line.transform.position.z);
                        // With gap 1.2, the horizontal neighbours lie 1.2 from the centre and the
                        // diagonal ones about 0.85, so a 1.3 radius covers all six candidate
                        // centres. Only objects that have colliders can be found.
                        if((colliders = Physics.OverlapSphere(line.transform.position, 1.3f)).Length > 1) { //checking for all lines
                            foreach(Collider lineCollider in colliders) {

                                currentObject = lineCollider.gameObject;

                                // Unity's Vector3 == treats nearly equal vectors as equal, so sums
                                // such as y + gap/2 still match the grid positions despite float
                                // rounding. The name test keeps unclaimed quads at the same spot
                                // from counting as drawn sides.
                                if(currentObject.transform.position == topTLine) {
                                    if(currentObject.name == "blackLine(Clone)") {
                                        topTLineFound = true;
                                    }
                                }
                                else if(currentObject.transform.position == topLine) {
                                    if(currentObject.name == "blackLine(Clone)") {
                                        topLineFound = true;
                                    }
                                }
                                else if(currentObject.transform.position == topTRLine) {
                                    if(currentObject.name == "blackLine(Clone)") {
                                        topTRLineFound = true;
                                    }
                                }
                                else if(currentObject.transform.position == btmTLine) {
                                    if(currentObject.name == "blackLine(Clone)") {
                                        btmTLineFound = true;
                                    }
                                }
                                else if(currentObject.transform.position == btmLine) {
                                    if(currentObject.name == "blackLine(Clone)") {
                                        btmLineFound = true;
                                    }
                                }
                                else if(currentObject.transform.position == btmTRLine) {
                                    if(currentObject.name == "blackLine(Clone)") {
                                        btmTRLineFound = true;
                                    }
                                }
                            }
                        }
                        // Stops after the single chosen line, which is also what makes the Remove
                        // above safe inside the foreach.
                        break;
                    }
                }
            }
            else {
                // Same procedure as the horizontal branch, applied to the vertical list with left
                // and right neighbours.
                foreach(GameObject line in DrawDots_1P.vertQuadsList) {
                    if(line.transform.position == DrawDots_1P.vertQuadsList[TouchControls_1P.randomLine].transform.position) {
                        DrawDots_1P.vertQuadsList.Remove(line);
                        Destroy(line);
                        Instantiate(blackLine, line.transform.position, line.transform.rotation);
                        linePos = line.transform.position;
                        // Example with gap 1.2: a vertical quad at (-1.0, 2.7) gives leftTLine
                        // (-2.2, 2.7), the far vertical. leftLine is (-1.6, 3.3) and leftBLine is
                        // (-1.6, 2.1), the top and bottom horizontals of the box to its left.
                        Vector3 leftTLine = new Vector3(line.transform.position.x - DrawDots_1P.gap,
                                                                line.transform.position.y,
                                                                line.transform.position.z);
                        Vector3 leftLine = new Vector3(line.transform.position.x - DrawDots_1P.gap / 2,
                                                                line.transform.position.y + DrawDots_1P.gap / 2,
                                                                line.transform.position.z);
                        Vector3 leftBLine = new Vector3(line.transform.position.x - DrawDots_1P.gap / 2,
                                                                line.transform.position.y - DrawDots_1P.gap / 2,
                                                                line.transform.position.z);
                        // For the same quad, the box to the right has sides at (0.2, 2.7), (-0.4,
                        // 3.3) and (-0.4, 2.1).
                        Vector3 rightTLine = new Vector3(line.transform.position.x + DrawDots_1P.gap,
                                                                line.transform.position.y,
                                                                line.transform.position.z);
                        Vector3 rightLine = new Vector3(line.transform.position.x + DrawDots_1P.gap / 2,
                                                                line.transform.position.y + DrawDots_1P.gap / 2,
                                                                line.transform.position.z);
                        Vector3 rightBLine = new Vector3(line.transform.position.x + DrawDots_1P.gap / 2,
                                                                line.transform.position.y - DrawDots_1P.gap / 2,
                                                                line.transform.position.z);
                        // Same 1.3 radius as above; the farthest candidates, leftTLine and
                        // rightTLine, are one gap away.
                        if((colliders = Physics.OverlapSphere(line.transform.position, 1.3f)).Length > 1) { //checking for all lines
                            foreach(Collider lineCollider in colliders) {

                                currentObject = lineCollider.gameObject;

                                if(currentObject.transform.position == leftTLine) {
                                    if(currentObject.name == "blackLine(Clone)") {
                                        leftTLineFound = true;
                                    }
                                }
                                else if(currentObject.transform.position == leftLine) {
                                    if(currentObject.name == "blackLine(Clone)") {
                                        leftLineFound = true;
                                    }
                                }
                                else if(currentObject.transform.position == leftBLine) {
                                    if(currentObject.name == "blackLine(Clone)") {
                                        leftBLineFound = true;
                                    }
                                }
                                else if(currentObject.transform.position == rightTLine) {
                                    if(currentObject.name == "blackLine(Clone)") {
                                        rightTLineFound = true;
                                    }
                                }
                                else if(currentObject.transform.position == rightLine) {
                                    if(currentObject.name == "blackLine(Clone)") {
                                        rightLineFound = true;
                                    }
                                }
                                else if(currentObject.transform.position == rightBLine) {
                                    if(currentObject.name == "blackLine(Clone)") {
                                        rightBLineFound = true;
                                    }
                                }
                            }
                        }
                        // Ends the search once the chosen vertical line has been placed.
                        break;
                    }
                }
            }
            

            // A horizontal line can close the boxes above and below it, and a vertical line the
            // boxes to its left and right. Only the pair matching the drawn orientation can fire.
            // Each closed box spawns one blueBox and adds one to the counter.
            bool passTurn = true;
            if (topTLineFound) {
                if (topLineFound) {
                    if (topTRLineFound) {

                        // The box centre lies half a gap above the line. A line at (-1.6, 2.1)
                        // gives a box at (-1.6, 2.7).
                        Instantiate(blueBox, new Vector3(linePos.x, 
                                                    linePos.y + DrawDots_1P.gap / 2, 
                                                    linePos.z), 
                                        transform.rotation);
                        // Static score counter, raised once per box that blue completes.
                        UIManagerGameScene.blueBoxCounter++;

                        // Closing any box keeps the turn for blue.
                        passTurn = false;

                    }
                }
            }
            // Box below the horizontal line; its centre is half a gap under linePos.
            if (btmTLineFound) {
                if (btmLineFound) {
                    if (btmTRLineFound) {

                        Instantiate(blueBox, new Vector3(linePos.x,
                                                    linePos.y - DrawDots_1P.gap / 2,
                                                    linePos.z),
                                        transform.rotation);
                        UIManagerGameScene.blueBoxCounter++;

                        passTurn = false;

                    }
                }
            }
            // Box left of the vertical line; its centre is half a gap left of linePos.
            if (leftTLineFound) {
                if (leftLineFound) {
                    if (leftBLineFound) {

                        Instantiate(blueBox, new Vector3(linePos.x - DrawDots_1P.gap / 2,
                                                    linePos.y,
                                                    linePos.z),
                                        transform.rotation);
                        UIManagerGameScene.blueBoxCounter++;

                        passTurn = false;

                    }
                }
            }
            // Box right of the vertical line; its centre is half a gap right of linePos.
            if (rightTLineFound) {
                if (rightLineFound) {
                    if (rightBLineFound) {

                        Instantiate(blueBox, new Vector3(linePos.x + DrawDots_1P.gap / 2,
                                                    linePos.y,
                                                    linePos.z),
                                        transform.rotation);
                        UIManagerGameScene.blueBoxCounter++;

                        passTurn = false;

                    }
                }
            }

            // No box was closed, so control passes to "red", and this script stays idle until
            // player is "blue" again.
            if (passTurn) {
                DrawDots_1P.player = "red";
                Debug.Log("player changed to: " + DrawDots_1P.player);
            }
            else {

                //first reset of randomHorizVert when one of the arrays gets empty
                if(DrawDots_1P.horizQuadsList.Count <= 0 && DrawDots_1P.vertQuadsList.Count > 0) {
                    // Only the vertical list has slots left, so it is forced. When both lists are
                    // empty, neither branch runs and the value stays as it was.
                    TouchControls_1P.randomHorizVert = 1;
                }
                else if(DrawDots_1P.vertQuadsList.Count <= 0 && DrawDots_1P.horizQuadsList.Count > 0) {
                    TouchControls_1P.randomHorizVert = 0;
                }

                //making sure the player doesnt get trapped in one array
                if (DrawDots_1P.horizQuadsList.Count > 0 && DrawDots_1P.vertQuadsList.Count > 0) {
                    // Random.Range with int arguments excludes the maximum, so this yields 0 or 1.
                    TouchControls_1P.randomHorizVert = Random.Range(0, 2);
                }

                //resetting line (picked next click)
                if (TouchControls_1P.randomHorizVert == 0) {
                    // Index in [0, Count-1] of the chosen list. Next frame it goes through
                    // checkForBox, which re-picks it, and then reaches the lookup in Update.
                    TouchControls_1P.randomLine = Random.Range(0, DrawDots_1P.horizQuadsList.Count);
                }
                else {
                    TouchControls_1P.randomLine = Random.Range(0, DrawDots_1P.vertQuadsList.Count);
                }
            }
        }
    }

    /// <summary>
    /// Scans the unclaimed slots of one orientation and then the other, filling each slot whose
    /// line would close a box with a black line and one or two blue boxes. It returns true as soon
    /// as a pass fills anything, so Update's while loop calls it again to catch boxes that only
    /// became closable through those new lines. Every call blocks for 250 ms in Delay. Every return
    /// leaves randomHorizVert and randomLine re-picked against the shortened lists.
    /// </summary>
    public bool checkForBox() {
         
        Debug.Log("came in checkForBox()..");

        //checking for box...

        //setting if to false first
        bool boxFoundBlue = false;

        

        //wait for deletion of last box
        Delay(250);


        //hash-tag-lol this may be just for testing as it'S really unefficient lol 
        //..but it works (for some reason)
        for (int i = 0; i < 2; i++) {

            //horiz
            if(TouchControls_1P.randomHorizVert == 0) {
                // horizCount is cached for the loop and refreshed after each removal, so the bound
                // tracks the shrinking list.
                for (int i1 = 0, horizCount = DrawDots_1P.horizQuadsList.Count; i1 < horizCount; i1++) {

                    //declaring bools for lines
                    bool topTLineFound = false;
                    bool topLineFound = false;
                    bool topTRLineFound = false;
                    bool btmTLineFound = false;
                    bool btmLineFound = false;
                    bool btmTRLineFound = false;
                    //

                    //creating 6 vec3 for the other lines that could be next to (1 of the quad there currently is in the array)
                    Vector3 quadPos = DrawDots_1P.horizQuadsList[i1].transform.position;

                    // Same neighbour offsets as in Update: topT* is the parallel edge one gap
                    // away, and the other two are the verticals half a gap up or down and half a
                    // gap to either side.
                    Vector3 topTLine = new Vector3(quadPos.x,
                                                      quadPos.y + DrawDots_1P.gap,
                                                      quadPos.z);
                    Vector3 topLine = new Vector3(quadPos.x - DrawDots_1P.gap / 2,
                                                      quadPos.y + DrawDots_1P.gap / 2,
                                                      quadPos.z);
                    Vector3 topTRLine = new Vector3(quadPos.x + DrawDots_1P.gap / 2,
                                                      quadPos.y + DrawDots_1P.gap / 2,
                                                      quadPos.z);
                    Vector3 btmTLine = new Vector3(quadPos.x,
                                                      quadPos.y - DrawDots_1P.gap,
                                                      quadPos.z);
                    Vector3 btmLine = new Vector3(quadPos.x - DrawDots_1P.gap / 2,
                                                      quadPos.y - DrawDots_1P.gap / 2,
                                                      quadPos.z);
                    Vector3 btmTRLine = new Vector3(quadPos.x + DrawDots_1P.gap / 2,
                                                      quadPos.y - DrawDots_1P.gap / 2,
                                                      quadPos.z);
                    //

                    //adding all other lines around the current quad
                    if ((colliders = Physics.OverlapSphere(quadPos, 1.3f)).Length > 1) {
                        // Each overlapping object sets a flag only when its position matches a
                        // candidate and its name shows it is a drawn line.
                        foreach(Collider lineCollider in colliders) {

                            currentObject = lineCollider.gameObject;

                            if(currentObject.transform.position == topTLine) {
                                if(currentObject.name == "blackLine(Clone)") {
                                    topTLineFound = true;
                                }
                            }
                            else if(currentObject.transform.position == topLine) {
                                if(currentObject.name == "blackLine(Clone)") {
                                    topLineFound = true;
                                }
                            }
                            else if(currentObject.transform.position == topTRLine) {
                                if(currentObject.name == "blackLine(Clone)") {
                                    topTRLineFound = true;
                                }
                            }
                            else if(currentObject.transform.position == btmTLine) {
                                if(currentObject.name == "blackLine(Clone)") {
                                    btmTLineFound = true;
                                }
                            }
                            else if(currentObject.transform.position == btmLine) {
                                if(currentObject.name == "blackLine(Clone)") {
                                    btmLineFound = true;
                                }
                            }
                            else if(currentObject.transform.position == btmTRLine) {
                                if(currentObject.name == "blackLine(Clone)") {
                                    btmTRLineFound = true;
                                }
                            }
                        }
                    }
                    //
                    if (topTLineFound && topLineFound && topTRLineFound && btmTLineFound && btmLineFound && btmTRLineFound) {

                        //if the box is found it will destroy the quad and create 2 boxes and a black line in the empty spot
                        //to dont get a conflict when playing after the BfQ
                        Destroy(DrawDots_1P.horizQuadsList[i1]);
                        // The quad's rotation is still readable because Destroy takes effect only
                        // after the frame. The black line placed at quadPos means later scans see
                        // this slot as drawn.
                        Instantiate(blackLine, quadPos, DrawDots_1P.horizQuadsList[i1].transform.rotation);
                        Instantiate(blueBox, new Vector3(quadPos.x,
                                        quadPos.y + DrawDots_1P.gap / 2,
                                        quadPos.z), 
                                            DrawDots_1P.horizQuadsList[i1].transform.rotation);
                        Instantiate(blueBox, new Vector3(quadPos.x,
                                        quadPos.y - DrawDots_1P.gap / 2,
                                        quadPos.z),
                                            DrawDots_1P.horizQuadsList[i1].transform.rotation);
                        // Two boxes are completed at once, one on each side of the filled line.
                        UIManagerGameScene.blueBoxCounter += 2;
                        //
                        DrawDots_1P.horizQuadsList.RemoveAt(i1); //remove current position of horizQuad
                        // RemoveAt shifts later elements down, so stepping i1 back makes the
                        // loop's ++ land on the element that moved into this slot. For example,
                        // removing index 3 of 10 sets i1 to 2, the next step reads index 3
                        // (formerly 4), and horizCount becomes 9.
                        i1--;
                        horizCount = DrawDots_1P.horizQuadsList.Count;
                        topTLineFound = false;
                        topLineFound = false;
                        topTRLineFound = false;
                        btmTLineFound = false;
                        btmLineFound = false;
                        btmTRLineFound = false;
                        boxFoundBlue = true;
                    }
                    else if (topTLineFound && topLineFound && topTRLineFound) {

                        // Reached only when the six-side test failed, so a slot closing both boxes
                        // is never scored as one. Here only the box above is complete.
                        Destroy(DrawDots_1P.horizQuadsList[i1]);
                        Instantiate(blackLine, quadPos, DrawDots_1P.horizQuadsList[i1].transform.rotation);
                        Instantiate(blueBox, new Vector3(quadPos.x,
                                        quadPos.y + DrawDots_1P.gap / 2,
                                        quadPos.z),
                                            DrawDots_1P.horizQuadsList[i1].transform.rotation);
                        // One box, so the counter rises by one.
                        UIManagerGameScene.blueBoxCounter += 1;
                        DrawDots_1P.horizQuadsList.RemoveAt(i1);
                        i1--;
                        horizCount = DrawDots_1P.horizQuadsList.Count;
                        topTLineFound = false;
                        topLineFound = false;
                        topTRLineFound = false;
                        boxFoundBlue = true;
                    }
                    else if (btmTLineFound) {
                        if (btmLineFound) {
                            if (btmTRLineFound) {

                                Destroy(DrawDots_1P.horizQuadsList[i1]);
                                Instantiate(blackLine, quadPos, DrawDots_1P.horizQuadsList[i1].transform.rotation);
                                Instantiate(blueBox, new Vector3(quadPos.x,
                                                quadPos.y - DrawDots_1P.gap / 2,
                                                quadPos.z),
                                                    DrawDots_1P.horizQuadsList[i1].transform.rotation);
                                UIManagerGameScene.blueBoxCounter += 1;
                                DrawDots_1P.horizQuadsList.RemoveAt(i1);
                                i1--;
                                horizCount = DrawDots_1P.horizQuadsList.Count;
                                btmTLineFound = false;
                                btmLineFound = false;
                                btmTRLineFound = false;
                                boxFoundBlue = true;
                            }
                        }
                    }
                }
                // Removals may have shortened the list, so the index is re-drawn from the current
                // count.
                if (TouchControls_1P.randomHorizVert == 0) {
                    TouchControls_1P.randomLine = Random.Range(0, DrawDots_1P.horizQuadsList.Count);
                }
                else {
                    TouchControls_1P.randomLine = Random.Range(0, DrawDots_1P.vertQuadsList.Count);
                }
                // Returning straight after a productive pass makes the caller rescan from scratch,
                // so chains of boxes are claimed one pass at a time.
                if (boxFoundBlue) {
                    return boxFoundBlue;
                }
                // Switches to the vertical pass. Whenever the horizontal pass ran, the vertical
                // pass below runs next in the same iteration.
                TouchControls_1P.randomHorizVert = 1;
            }
            //

            //vert
            if(TouchControls_1P.randomHorizVert != 0) {
                // Mirrors the horizontal pass: vertCount is refreshed and i2 is stepped back after
                // every RemoveAt.
                for (int i2 = 0, vertCount = DrawDots_1P.vertQuadsList.Count; i2 < vertCount; i2++) {

                    //declaring bools for lines
                    bool leftTLineFound = false;
                    bool leftLineFound = false;
                    bool leftBLineFound = false;
                    bool rightTLineFound = false;
                    bool rightLineFound = false;
                    bool rightBLineFound = false;
                    //

                    //creating 6 vec3 for the other lines that could be next to (1 of the quad there currently is in the array)
                    Vector3 quadPos = DrawDots_1P.vertQuadsList[i2].transform.position;

                    // Same offsets as the vertical branch of Update: left and right parallels one
                    // gap away, and horizontals half a gap above and below on each side.
                    Vector3 leftTLine = new Vector3(quadPos.x - DrawDots_1P.gap,
                                                      quadPos.y,
                                                      quadPos.z);
                    Vector3 leftLine = new Vector3(quadPos.x - DrawDots_1P.gap / 2,
                                                      quadPos.y + DrawDots_1P.gap / 2,
                                                      quadPos.z);
                    Vector3 leftBLine = new Vector3(quadPos.x - DrawDots_1P.gap / 2,
                                                      quadPos.y - DrawDots_1P.gap / 2,
                                                      quadPos.z);
                    Vector3 rightTLine = new Vector3(quadPos.x + DrawDots_1P.gap,
                                                      quadPos.y,
                                                      quadPos.z);
                    Vector3 rightLine = new Vector3(quadPos.x + DrawDots_1P.gap / 2,
                                                      quadPos.y + DrawDots_1P.gap / 2,
                                                      quadPos.z);
                    Vector3 rightBLine = new Vector3(quadPos.x + DrawDots_1P.gap / 2,
                                                      quadPos.y - DrawDots_1P.gap / 2,
                                                      quadPos.z);
                    //

                    //adding all other lines around the current quad
                    if ((colliders = Physics.OverlapSphere(quadPos, 1.3f)).Length > 1) {
                        // A flag is set only by an object at an exact candidate position whose
                        // name shows it is a drawn line.
                        foreach(Collider lineCollider in colliders) {

                            currentObject = lineCollider.gameObject;

                            if(currentObject.transform.position == leftTLine) {
                                if(currentObject.name == "blackLine(Clone)") {
                                    leftTLineFound = true;
                                }
                            }
                            else if(currentObject.transform.position == leftLine) {
                                if(currentObject.name == "blackLine(Clone)") {
                                    leftLineFound = true;
                                }
                            }
                            else if(currentObject.transform.position == leftBLine) {
                                if(currentObject.name == "blackLine(Clone)") {
                                    leftBLineFound = true;
                                }
                            }
                            else if(currentObject.transform.position == rightTLine) {
                                if(currentObject.name == "blackLine(Clone)") {
                                    rightTLineFound = true;
                                }
                            }
                            else if(currentObject.transform.position == rightLine) {
                                if(currentObject.name == "blackLine(Clone)") {
                                    rightLineFound = true;
                                }
                            }
                            else if(currentObject.transform.position == rightBLine) {
                                if(currentObject.name == "blackLine(Clone)") {
                                    rightBLineFound = true;
                                }
                            }
                        }
                    }
                    //
                    if (leftTLineFound && leftLineFound && leftBLineFound && rightTLineFound && rightLineFound && rightBLineFound) {

                        //if the box is found it will destroy the quad and create 2 boxes and a black line in the empty spot
                        //to dont get a conflict when playing after the BfQ
                        Destroy(DrawDots_1P.vertQuadsList[i2]);
                        // Two boxes are completed, centred half a gap to the left and to the right
                        // of the filled slot.
                        Instantiate(blackLine, quadPos, DrawDots_1P.vertQuadsList[i2].transform.rotation);
                        Instantiate(blueBox, new Vector3(quadPos.x - DrawDots_1P.gap / 2,
                                        quadPos.y,
                                        quadPos.z),
                                            DrawDots_1P.vertQuadsList[i2].transform.rotation);
                        Instantiate(blueBox, new Vector3(quadPos.x + DrawDots_1P.gap / 2,
                                        quadPos.y,
                                        quadPos.z),
                                            DrawDots_1P.vertQuadsList[i2].transform.rotation);
                        // Counter rises by two, one for each completed box.
                        UIManagerGameScene.blueBoxCounter += 2;
                        //
                        DrawDots_1P.vertQuadsList.RemoveAt(i2); //remove current position of vertQuad
                        // Same index compensation as the horizontal pass, keeping i2 on the
                        // element shifted into the removed slot.
                        i2--;
                        vertCount = DrawDots_1P.vertQuadsList.Count;
                        leftTLineFound = false;
                        leftLineFound = false;
                        leftBLineFound = false;
                        rightTLineFound = false;
                        rightLineFound = false;
                        rightBLineFound = false;
                        boxFoundBlue = true;
                    }
                    else if (leftTLineFound && leftLineFound && leftBLineFound) {

                        // Only reached when the six-side test failed; here only the left box is
                        // complete.
                        Destroy(DrawDots_1P.vertQuadsList[i2]);
                        Instantiate(blackLine, quadPos, DrawDots_1P.vertQuadsList[i2].transform.rotation);
                        Instantiate(blueBox, new Vector3(quadPos.x - DrawDots_1P.gap / 2,
                                            quadPos.y,
                                            quadPos.z),
                                                DrawDots_1P.vertQuadsList[i2].transform.rotation);
                        UIManagerGameScene.blueBoxCounter += 1;
                        DrawDots_1P.vertQuadsList.RemoveAt(i2);
                        i2--;
                        vertCount = DrawDots_1P.vertQuadsList.Count;
                        leftTLineFound = false;
                        leftLineFound = false;
                        leftBLineFound = false;
                        boxFoundBlue = true;
                    }
                    else if (rightTLineFound) {
                        if (rightLineFound) {
                            if (rightBLineFound) {

                                Destroy(DrawDots_1P.vertQuadsList[i2]);
                                Instantiate(blackLine, quadPos, DrawDots_1P.vertQuadsList[i2].transform.rotation);
                                Instantiate(blueBox, new Vector3(quadPos.x + DrawDots_1P.gap / 2,
                                                quadPos.y,
                                                quadPos.z),
                                                    DrawDots_1P.vertQuadsList[i2].transform.rotation);
                                UIManagerGameScene.blueBoxCounter += 1;
                                DrawDots_1P.vertQuadsList.RemoveAt(i2);
                                i2--;
                                vertCount = DrawDots_1P.vertQuadsList.Count;
                                rightTLineFound = false;
                                rightLineFound = false;
                                rightBLineFound = false;
                                boxFoundBlue = true;
                            }
                        }
                    }
                }
                // randomHorizVert is non-zero inside this block, so the index is drawn from the
                // vertical list's current count.
                if (TouchControls_1P.randomHorizVert == 0) {
                    TouchControls_1P.randomLine = Random.Range(0, DrawDots_1P.horizQuadsList.Count);
                }
                else {
                    TouchControls_1P.randomLine = Random.Range(0, DrawDots_1P.vertQuadsList.Count);
                }
                // As in the horizontal pass, returns right after filling anything so that the
                // caller rescans.
                if (boxFoundBlue) {
                    return boxFoundBlue;
                }
                // Trace of two full iterations with no box found: starting at 0 gives 1, 0, 1, 0,
                // and starting at 1 skips the first horizontal pass and gives 0, 1, 0. Either way
                // both lists are scanned and the value ends at 0.
                TouchControls_1P.randomHorizVert = 0;
            }
            //
        }

        // After the passes find nothing, an empty horizontal list flips the choice to vertical so
        // that Update's pick has a slot to draw.
        if (TouchControls_1P.randomHorizVert == 0) {
            if (DrawDots_1P.horizQuadsList.Count <= 0) {
                TouchControls_1P.randomHorizVert = 1;
            }
        }
        else {
            // Likewise, an empty vertical list flips the choice back to horizontal.
            if(DrawDots_1P.vertQuadsList.Count <= 0) {
                TouchControls_1P.randomHorizVert = 0;
            }
        }

        //resetting the line (picked next click)
        if (TouchControls_1P.randomHorizVert == 0) {
            // This is the pick Update uses in the same frame, right after checkForBox returns
            // false.
            TouchControls_1P.randomLine = Random.Range(0, DrawDots_1P.horizQuadsList.Count);
        }
        else {
            TouchControls_1P.randomLine = Random.Range(0, DrawDots_1P.vertQuadsList.Count);
        }

        // false here means neither list had a slot that would close a box, which ends Update's
        // while loop.
        return boxFoundBlue;
    }

    //global time wait function
    public void Delay(int delayTime) {
        // Spins on System.Environment.TickCount, in milliseconds, until delayTime has passed. This
        // blocks the calling thread, so the frame that calls it does not finish sooner. The int
        // subtraction stays correct when TickCount wraps, under C#'s default unchecked arithmetic.
        int start = System.Environment.TickCount;
        while (System.Environment.TickCount - start < delayTime);
    }
}
