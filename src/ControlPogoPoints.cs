/*
 * Copies the point counts of the chosen pogo from the saved attributes and writes the available
 * count to a text label.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ControlPogoPoints : MonoBehaviour
{
    public int unUsedPoints;
    public int usablePoints;
    public int maxUsablePoints;
    public int usedPoints;
    public List<GameObject> Pogos;
    public GameObject AvailablePoints;

    void Start()
    {

    }
    void Update()
    {

    }

    public void ChangePogo()
    {
        // Pogos needs at least three entries, read in the order super, air jump, teleport. When
        // more than one is chosen, later checks overwrite earlier ones. When none is chosen, the
        // fields keep their old values.
        if (Pogos[0].GetComponent<PogoAttributesGUI>().isChosen)
        {
            usablePoints = PogoAttributesSave._instance.SuperPogo.usablePoints;
            maxUsablePoints = PogoAttributesSave._instance.SuperPogo.maxUsablePoints;
            usedPoints = PogoAttributesSave._instance.SuperPogo.usedPoints;
        }
        if (Pogos[1].GetComponent<PogoAttributesGUI>().isChosen)
        {
            usablePoints = PogoAttributesSave._instance.AirJumpPogo.usablePoints;
            maxUsablePoints = PogoAttributesSave._instance.AirJumpPogo.maxUsablePoints;
            usedPoints = PogoAttributesSave._instance.AirJumpPogo.usedPoints;
        }
        if (Pogos[2].GetComponent<PogoAttributesGUI>().isChosen)
        {
            usablePoints = PogoAttributesSave._instance.TeleportPogo.usablePoints;
            maxUsablePoints = PogoAttributesSave._instance.TeleportPogo.maxUsablePoints;
            usedPoints = PogoAttributesSave._instance.TeleportPogo.usedPoints;
        }
        // The unused count starts at the full usable amount.
        unUsedPoints = usablePoints;
        UpdatePointsToText();
    }

    public void UpdatePointsToText()
    {
        // Example: 2 unused of 5 shows BOLTS AVAILABLE, then 2/5 on the next line.
        AvailablePoints.GetComponent<Text>().text = "BOLTS AVAILABLE \n" + unUsedPoints + "/" + maxUsablePoints;
    }
}
