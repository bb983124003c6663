using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the board once per scene load: 5 columns by 7 rows of dots, plus an invisible quad on
/// every possible line slot. The two quad lists are the shared record of which lines are still
/// undrawn.
/// </summary>
public class DrawDots_1P : MonoBehaviour
{
    //first row coords (top left)
    private float initialX = -2.2f;
    private float initialY = 3.3f;

    /// <summary>
    /// Static so other scripts read the grid size and spacing without a reference.
    /// </summary>
    public static int rows = 7;
    public static int columns = 5;
    /// <summary>
    /// Spacing between neighbouring dots; every neighbour offset in the line checks is this value
    /// or half of it.
    /// </summary>
    public static float gap = 1.2f;

    //for instantiating of dot
    public GameObject dot;
    private float currentX; //current posx of dot
    private float currentY; //current posy of dot

    //horizontal quad coords
    private float initialXQuadHorizontal = -1.6f;
    /// <summary>
    /// Horizontal quads sit halfway between two dots in a row: -2.2 + 1.2 / 2 = -1.6 at the dot row
    /// height 3.3.
    /// </summary>
    private float initialYQuadHorizontal = 3.3f;

    //vertical quad coords
    private float initialXQuadVertical = -2.2f;
    /// <summary>
    /// Vertical quads sit halfway between two dots in a column: 3.3 - 1.2 / 2 = 2.7 at the dot
    /// column x -2.2.
    /// </summary>
    private float initialYQuadVertical = 2.7f;

    //for instantiating invisible quads
    public GameObject invisibleQuads;
    private float currentXQuad;
    private float currentYQuad;

    /// <summary>
    /// Static lists outlive the scene, so Start must clear them before refilling.
    /// </summary>
    public static List<GameObject> horizQuadsList = new List<GameObject>();
    public static List<GameObject> vertQuadsList = new List<GameObject>();

    private int horizQuadsCount;
    private int vertQuadsCount;

    /// <summary>
    /// Whose turn it is, as "red" or "blue"; the computer acts only while it is "blue".
    /// </summary>
    public static string player;
    public static bool moveNameHighlight = false;

    // Start is called before the first frame update
    void Start() {
        //always starting on red side
        player = "red";
        ///////////////////
         
        //clearing list in case there are previous entries
        horizQuadsList.Clear();
        // Without clearing, a reloaded scene would keep destroyed quads from the last game and
        // index into them.
        vertQuadsList.Clear();
        ///////////////////

        //spawning all dots in order
        currentX = initialX;
        currentY = initialY;
        for (int i = 0; i < rows; i++)
        {
            for (int j = 0; j < columns; j++)
            {
                Instantiate(dot, new Vector3(currentX, currentY, transform.position.z),
                            transform.rotation);
                currentX = currentX + gap;
            }
            currentX = initialX;
            currentY = currentY - gap;
        }

        //spawning all horizontal quads in order
        currentXQuad = initialXQuadHorizontal;
        currentYQuad = initialYQuadHorizontal;
        // 7 dot rows with 4 gaps each: 28 horizontal slots.
        for (int i = 0; i < rows; i++)
        {
            for (int j = 0; j < columns - 1; j++)
            {
                horizQuadsCount++;
                Vector3 spawnPos = new Vector3(currentXQuad, currentYQuad, transform.position.z);
                horizQuadsList.Add((GameObject)Instantiate(invisibleQuads, spawnPos, transform.rotation));
                currentXQuad = currentXQuad + gap;
            }
            currentXQuad = initialXQuadHorizontal;
            currentYQuad = currentYQuad - gap;
        }

        //spawning all vertical quads in order
        currentXQuad = initialXQuadVertical;
        currentYQuad = initialYQuadVertical;
        // 6 gaps between 7 dot rows, with 5 dots per row: 30 vertical slots.
        for (int i = 0; i < rows - 1; i++)
        {
            for (int j = 0; j < columns; j++)
            {
                vertQuadsCount++;
                Vector3 spawnPos = new Vector3(currentXQuad, currentYQuad, transform.position.z);
                // The same quad prefab is turned 90 degrees about z so that it lies along the
                // column.
                vertQuadsList.Add((GameObject)Instantiate(invisibleQuads, spawnPos, Quaternion.Euler(0f, 0f, 90f)));
                currentXQuad = currentXQuad + gap;
            }
            currentXQuad = initialXQuadVertical;
            currentYQuad = currentYQuad - gap;
        }
    }

    void Update() {
    }
}
