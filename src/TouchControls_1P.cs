/*
 * Handles red's tap on an undrawn gap in the dot grid and, when no box closes, hands the turn to
 * the blue side with a random pick. Each object carrying this script raycasts the first touch and
 * acts only when the ray hits its own object. It replaces that object with a black line and drops
 * it from DrawDots_1P's horizontal or vertical list. It then looks for drawn lines forming the
 * other three sides of each adjoining box, placing a red box and raising
 * UIManagerGameScene.redBoxCounter for every box now closed. Closing a box keeps the turn with
 * red; otherwise randomHorizVert and randomLine are set from the remaining lists and
 * DrawDots_1P.player becomes "blue".
 */
using System.Collections.Generic;
using UnityEngine;

public class TouchControls_1P : MonoBehaviour
{
    // raycast variables..
    Ray rayToQuad;
    /// <summary>
    /// Its collider is read for the rest of the tap, even after the Destroy call, because Unity
    /// only destroys the object at the end of the frame.
    /// </summary>
    private RaycastHit rayHit;

    // prefabs..
    public GameObject blackLine;
    /// <summary>
    /// Placed once per closed box, at the box centre half a gap off the tapped line.
    /// </summary>
    public GameObject redBox;
    public GameObject blueBox;

    // other objects for raycast..
    private Collider[]      colliders;          // overlap sphere
    private GameObject      currentObject;


    // child object(up to eight) and their bool variables..
    private bool lineAtUp,      lineAtUpLeft,   lineAtUpRight,

                 lineAtDown,  lineAtDownLeft,  lineAtDownRight,

                 lineAtLeft,  lineAtLeftUp,    lineAtLeftDown,

                 lineAtRight, lineAtRightUp,   lineAtRightDown;

    // enemy(AI) random move selection..
    public static int       randomHorizVert, randomLine;

    void Start()    // Start is called once..
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Every object with this script runs this check each frame, so the same touch is tested by
        // all of them; it only proceeds while it is red's turn and a finger is down.
        if(DrawDots_1P.player == "red" && Input.touchCount > 0)     // one finger touch..
        {
            Touch touch = Input.GetTouch(0);
            // Only the first frame of a touch counts, so holding or dragging a finger does not
            // draw again.
            if(touch.phase == TouchPhase.Began)
            {
                rayToQuad = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);

                // The ray has no length limit, so the nearest collider along it decides which quad
                // was hit.
                if(Physics.Raycast(rayToQuad, out rayHit, Mathf.Infinity))
                {
                    // Only the quad that was actually hit goes on; the others drop out here. The
                    // time scale check blocks taps while UIManagerGameScene has paused the game by
                    // setting it to 0.
                    if(rayHit.collider.gameObject == gameObject && Time.timeScale == 1) // after raycast check initiating object  
                    {       
                        // destroy the raycasted object and create a line(black) in its place..
                        Destroy(rayHit.collider.gameObject);
                        Instantiate(blackLine, rayHit.collider.gameObject.transform.position, transform.rotation);

                        // The line counts as horizontal only when the z rotation is exactly 0; any
                        // other angle takes the vertical branch.
                        if(transform.rotation.eulerAngles.z == 0)  // if black line prefab rotation is horizontal..
                        {
                            Debug.Log("player drawn horizontal line..");
                            
                            // left(horizontal in this method) list contains element..
                            // create eight vectors to look around parent for black lines and remove raycast collider..
                            DrawDots_1P.horizQuadsList.Remove(rayHit.collider.gameObject);        // remove collider..

                            // The six positions are the other three sides of the box above and of
                            // the box below this line. With gap 2 and the line at (0, 0): up is
                            // (0, 2), up-left (-1, 1), up-right (1, 1), down (0, -2), down-left
                            // (-1, -1), down-right (1, -1).
                            Vector3 posUp       = new Vector3(rayHit.collider.gameObject.transform.position.x,  
                                                                  rayHit.collider.gameObject.transform.position.y + DrawDots_1P.gap,  
                                                                  rayHit.collider.gameObject.transform.position.z);
                            
                            Vector3 posUpLeft   = new Vector3(rayHit.collider.gameObject.transform.position.x - DrawDots_1P.gap / 2,
                                                                  rayHit.collider.gameObject.transform.position.y + DrawDots_1P.gap / 2,
                                                                  rayHit.collider.gameObject.transform.position.z);

                            Vector3 posUpRight  = new Vector3(rayHit.collider.gameObject.transform.position.x + DrawDots_1P.gap / 2,
                                                                  rayHit.collider.gameObject.transform.position.y + DrawDots_1P.gap / 2,
                                                                  rayHit.collider.gameObject.transform.position.z);
                            
                            Vector3 posDown       = new Vector3(rayHit.collider.gameObject.transform.position.x,
                                                                    rayHit.collider.gameObject.transform.position.y - DrawDots_1P.gap,  
                                                                    rayHit.collider.gameObject.transform.position.z);
                            
                            Vector3 posDownLeft   = new Vector3(rayHit.collider.gameObject.transform.position.x - DrawDots_1P.gap / 2,
                                                                   rayHit.collider.gameObject.transform.position.y - DrawDots_1P.gap / 2,
                                                                   rayHit.collider.gameObject.transform.position.z);

                            Vector3 posDownRight  = new Vector3(rayHit.collider.gameObject.transform.position.x + DrawDots_1P.gap / 2,
                                                                   rayHit.collider.gameObject.transform.position.y - DrawDots_1P.gap / 2,
                                                                   rayHit.collider.gameObject.transform.position.z);

                            // Neighbours are examined only when more than one collider lies within
                            // 1.3 units of this quad. The quad's own collider sits at the centre
                            // of the sphere, so a single hit means nothing else is close. The
                            // radius limits how far apart lines may be and still be found.
                            if((colliders = Physics.OverlapSphere(transform.position, 1.3f)).Length > 1)
                            {
                                foreach(Collider col in colliders)
                                {
                                    currentObject = col.gameObject;

                                    // Unity's Vector3 == is approximate, so a neighbour must sit
                                    // on the computed offset to within a tiny tolerance; lines
                                    // anywhere else are not matched.
                                    if(currentObject.transform.position == posUp) 
                                    {
                                        // Instantiated copies get the (Clone) suffix, so only
                                        // drawn lines pass; an undrawn quad at the same spot does
                                        // not.
                                        if(currentObject.name == "blackLine(Clone)")
                                        {
                                            lineAtUp = true;
                                        }
                                    }
                                    else if(currentObject.transform.position == posUpLeft) 
                                    {
                                        if(currentObject.name == "blackLine(Clone)")
                                        {
                                            lineAtUpLeft = true;
                                        }
                                    }
                                    else if(currentObject.transform.position == posUpRight) 
                                    {
                                        if(currentObject.name == "blackLine(Clone)")
                                        {
                                            lineAtUpRight = true;
                                        }
                                    }
                                    else if(currentObject.transform.position == posDown) 
                                    {
                                        if(currentObject.name == "blackLine(Clone)")
                                        {
                                            lineAtDown = true;
                                        }
                                    }
                                    else if(currentObject.transform.position == posDownLeft) 
                                    {
                                        if(currentObject.name == "blackLine(Clone)")
                                        {
                                            lineAtDownLeft = true;
                                        }
                                    }
                                    else if(currentObject.transform.position == posDownRight) 
                                    {
                                        if(currentObject.name == "blackLine(Clone)")
                                        {
                                            lineAtDownRight = true;
                                        }
                                    }
                                }
                            }


                        }   // end of (rotation == 0)
                        else    // parent line is vertical by collider destroy..
                        {
                            Debug.Log("player drawn vertical line..");
                            // right(vertical in this method) list contains element..
                            // create eight vectors to look around parent for black lines and remove raycast collider..
                            DrawDots_1P.vertQuadsList.Remove(rayHit.collider.gameObject);     // remove collider

                            // For a vertical line the boxes lie to its left and right. With gap 2
                            // and the line at (0, 0): left is (-2, 0), left-up (-1, 1), left-down
                            // (-1, -1), right (2, 0), right-up (1, 1), right-down (1, -1).
                            Vector3 posLeft     = new Vector3(rayHit.collider.gameObject.transform.position.x - DrawDots_1P.gap, 
                                                         rayHit.collider.gameObject.transform.position.y, 
                                                         rayHit.collider.gameObject.transform.position.z);

                            Vector3 posLeftUp   = new Vector3(rayHit.collider.gameObject.transform.position.x - DrawDots_1P.gap / 2,  
                                                             rayHit.collider.gameObject.transform.position.y + DrawDots_1P.gap / 2, 
                                                             rayHit.collider.gameObject.transform.position.z);

                            Vector3 posLeftDown = new Vector3(rayHit.collider.gameObject.transform.position.x - DrawDots_1P.gap / 2,  
                                                             rayHit.collider.gameObject.transform.position.y - DrawDots_1P.gap / 2, 
                                                             rayHit.collider.gameObject.transform.position.z);
                            
                            Vector3 posRight    = new Vector3(rayHit.collider.gameObject.transform.position.x + DrawDots_1P.gap, 
                                                         rayHit.collider.gameObject.transform.position.y, 
                                                         rayHit.collider.gameObject.transform.position.z);

                            Vector3 posRightUp   = new Vector3(rayHit.collider.gameObject.transform.position.x + DrawDots_1P.gap / 2,  
                                                             rayHit.collider.gameObject.transform.position.y + DrawDots_1P.gap / 2, 
                                                             rayHit.collider.gameObject.transform.position.z);

                            Vector3 posRightDown = new Vector3(rayHit.collider.gameObject.transform.position.x + DrawDots_1P.gap / 2,  
                                                             rayHit.collider.gameObject.transform.position.y - DrawDots_1P.gap / 2, 
                                                             rayHit.collider.gameObject.transform.position.z);
                            // Same search as the horizontal branch, with the same 1.3 radius and
                            // the same rule that more than one collider must be found.
                            if((colliders = Physics.OverlapSphere(transform.position, 1.3f)).Length > 1)
                            {
                                foreach(Collider col in colliders)
                                {
                                    currentObject = col.gameObject;

                                    if(currentObject.transform.position == posLeft) 
                                    {
                                        if(currentObject.name == "blackLine(Clone)")
                                        {
                                            lineAtLeft = true;
                                        }
                                    }
                                    else if(currentObject.transform.position == posLeftUp) 
                                    {
                                        if(currentObject.name == "blackLine(Clone)")
                                        {
                                            lineAtLeftUp = true;
                                        }
                                    }
                                    else if(currentObject.transform.position == posLeftDown) 
                                    {
                                        if(currentObject.name == "blackLine(Clone)")
                                        {
                                            lineAtLeftDown = true;
                                        }
                                    }
                                    else if(currentObject.transform.position == posRight) 
                                    {
                                        if(currentObject.name == "blackLine(Clone)")
                                        {
                                            lineAtRight = true;
                                        }
                                    }
                                    else if(currentObject.transform.position == posRightUp) 
                                    {
                                        if(currentObject.name == "blackLine(Clone)")
                                        {
                                            lineAtRightUp = true;
                                        }
                                    }
                                    else if(currentObject.transform.position == posRightDown) 
                                    {
                                        if(currentObject.name == "blackLine(Clone)")
                                        {
                                            lineAtRightDown = true;
                                        }
                                    }
                                }
                            }
                        }   // end of else(vertical line true)


                        // Stays true only if none of the four checks below closes a box; it
                        // decides whether the turn passes to blue.
                        bool change = true;     // i want to select again, true means change the condition..

                        // The flags are never reset; each gap takes one tap only, as the tap
                        // destroys it.
                        if(lineAtUp && lineAtUpLeft && lineAtUpRight)
                        {
                            // Box above the line: its centre is half a gap up, for example (0, 1)
                            // for a line at (0, 0) with gap 2.
                            Instantiate(redBox, new Vector3 (rayHit.collider.gameObject.transform.position.x, 
                                                      rayHit.collider.gameObject.transform.position.y + DrawDots_1P.gap / 2, 
                                                      rayHit.collider.gameObject.transform.position.z), transform.rotation);

                            // Read by UIManagerGameScene for the score text and for the win, lose
                            // or draw test at game over.
                            UIManagerGameScene.redBoxCounter++;
                            change = false;     // i got my red box, change is false do not ask for selection..
                        }
                        // These checks are separate ifs rather than else-ifs, so one line can
                        // close two boxes at once and add 2 to the red count.
                        if(lineAtDown && lineAtDownLeft && lineAtDownRight)
                        {
                            Instantiate(redBox, new Vector3 (rayHit.collider.gameObject.transform.position.x, 
                                                      rayHit.collider.gameObject.transform.position.y - DrawDots_1P.gap / 2, 
                                                      rayHit.collider.gameObject.transform.position.z), transform.rotation);
                            
                            UIManagerGameScene.redBoxCounter++;
                            change = false;     // i got my red box, change is false do not ask for selection..
                        }
                        // Only the vertical branch sets the left and right flags, so these two
                        // checks can pass only for a vertical line, just as the up and down checks
                        // need a horizontal one.
                        if(lineAtLeft && lineAtLeftUp && lineAtLeftDown)
                        {
                            Instantiate(redBox, new Vector3 (rayHit.collider.gameObject.transform.position.x - DrawDots_1P.gap / 2, 
                                                      rayHit.collider.gameObject.transform.position.y, 
                                                      rayHit.collider.gameObject.transform.position.z), transform.rotation);

                            UIManagerGameScene.redBoxCounter++;
                            change = false;     // i got my red box, change is false do not ask for selection..
                        }
                        if(lineAtRight && lineAtRightUp && lineAtRightDown)
                        {
                            // Box to the right: its centre is half a gap right, for example (1, 0)
                            // for a line at (0, 0) with gap 2.
                            Instantiate(redBox, new Vector3 (rayHit.collider.gameObject.transform.position.x + DrawDots_1P.gap / 2, 
                                                      rayHit.collider.gameObject.transform.position.y, 
                                                      rayHit.collider.gameObject.transform.position.z), transform.rotation);

                            UIManagerGameScene.redBoxCounter++;
                            change = false;     // i got my red box, change is false do not ask for selection..
                        }

                        // Closing a box leaves player as red, so the next tap is red's again and
                        // no move is picked for blue.
                        if(change)
                        {
                            // check conditions for random inputs
                            if(DrawDots_1P.horizQuadsList.Count <= 0 && DrawDots_1P.vertQuadsList.Count > 0)    // horiz list has no elements..
                            {
                                randomHorizVert = 1;    // select element from vert quads list
                            }
                            else if(DrawDots_1P.vertQuadsList.Count <= 0 && DrawDots_1P.horizQuadsList.Count > 0)    // vert list has no elements..
                            {
                                randomHorizVert = 0;    // select element from horiz quads list
                            }
                            else if(DrawDots_1P.horizQuadsList.Count > 0 && DrawDots_1P.vertQuadsList.Count > 0)    // both lists have elements..
                            {
                                // randomly select a list and element from the list
                                randomHorizVert = Random.Range(0, 2);   // 0 or 1 for two lists..
                            }

                            if(randomHorizVert == 0)    // horiz..
                            {
                                // Random.Range with ints leaves out the upper bound, so the index
                                // runs from 0 to Count - 1; for an empty list Range(0, 0) gives 0.
                                randomLine = Random.Range(0, DrawDots_1P.horizQuadsList.Count);
                            }
                            else    // vert..
                            {
                                randomLine = Random.Range(0, DrawDots_1P.vertQuadsList.Count);
                            }


                            // Once player is blue, the red check at the top of Update fails, so no
                            // quad takes taps until player is set back to red.
                            DrawDots_1P.player = "blue";    // change the player
                            Debug.Log("player changed to: " + DrawDots_1P.player);
                        }   // end of if(change)
                    }   // end of raycast gameobject check
                }   // end of raycast
            }   // end of touch.phase == began
        }   // end of touchCount > 0
    }   // end of update
}   // end of class
