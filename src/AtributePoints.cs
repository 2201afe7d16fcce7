/*
 * Keeps one attribute's share of a common points pool held by ControlPogoPoints. Points are
 * counted as pending (usedAttributePoints) or saved, and the panel shows their sum. Adding a point
 * moves one from the pool's unused count to its used count, and removing one moves it back. Event
 * triggers set the press flags, and Update repeats the add or remove every pointAddSpeed seconds
 * while a button is held. CheckPoints sets the cap, and SavePoints commits pending points to
 * saved.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class AtributePoints : MonoBehaviour
{
    public string attribute;
    public GameObject PogoPoints;

    //hetkellä valitsematta jätetty attribuutti pisteet
    public int usedAttributePoints;
    //sessiossa valitut attribuuttipisteet
    private int savedUsedAttributePoints;
    public int maxUsableAtributePoints;
    public GameObject MaxPointsText;
    public GameObject currentPointsText;

    //pointtien lisäämisen apumuuttujat
    private float addTimer;
    private float removeTimer;
    private bool addPressed;
    private bool removePressed;
    public float pointAddSpeed;

    public int SavedUsedAttributePoints
    {
        get
        {
            return savedUsedAttributePoints;
        }
        set
        {
            savedUsedAttributePoints = value;
        }
    }

    void Start()
    {

    }

    public void AddPressing(BaseEventData eventData)
    {
        addPressed = true;
    }

    public void RemovePressing(BaseEventData eventData)
    {
        removePressed = true;
    }

    /// <summary>
    /// Resetting both timers makes the next hold wait the full interval before its first step.
    /// </summary>
    public void PressingStopped(BaseEventData eventData)
    {
        addTimer = 0f;
        removeTimer = 0f;
        addPressed = false;
        removePressed = false;
    }

    void Update()
    {
        if (addPressed)
        {
            addTimer += Time.deltaTime;
        }

        if (removePressed)
        {
            removeTimer += Time.deltaTime;
        }

        // Example with pointAddSpeed 0.2: the first point comes after just over 0.2 s of holding,
        // then one more about every 0.2 s. Nothing is added at the moment of the press.
        if (addTimer > pointAddSpeed)
        {
            AddAttributePoints();
            addTimer = 0f;
        }

        if (removeTimer > pointAddSpeed)
        {
            DeleteAttributePoints();
            removeTimer = 0f;
        }
      
    }

    public void CheckPoints(int howMuchPoints)
    {
        MaxPointsText.GetComponent<Text>().text = "/" + howMuchPoints.ToString();

        //haetaan maxUsableAttributePoints
        usedAttributePoints = 0;
        // The cap leaves out points already saved. With howMuchPoints 10 and 4 saved, up to 6
        // pending points can be added, and the panel starts at 4.
        maxUsableAtributePoints = howMuchPoints - savedUsedAttributePoints;

        UpdatePointsToPanel();
    }

    public void CheckUsedAttributePoints()
    {
    }

    public void AddAttributePoints()
    {
        // A point is added only when this attribute is under its cap and the pool still has an
        // unused point.
        if (usedAttributePoints < maxUsableAtributePoints)
        {
            if (PogoPoints.GetComponent<ControlPogoPoints>().unUsedPoints > 0)
            {
                usedAttributePoints += 1;
                PogoPoints.GetComponent<ControlPogoPoints>().unUsedPoints -= 1;
                PogoPoints.GetComponent<ControlPogoPoints>().usedPoints += 1;

                

            }
        }

        //text to panel
        UpdatePointsToPanel();

        //empty to arrowFrame
        PogoPoints.GetComponent<ControlPogoPoints>().UpdatePointsToText();

    }

    /// <summary>
    /// Pending points are removed first, then saved ones. Removing a saved point raises the cap by
    /// one, so saved plus cap stays equal to the total that CheckPoints was given.
    /// </summary>
    public void DeleteAttributePoints()
    {
        if (usedAttributePoints > 0)
        {
            //Poistetaan hetkellä valittu attribuutti piste
            usedAttributePoints -= 1;

            //Lisätään pogoPoints pisteisiin poistettu attribPunkti
            PogoPoints.GetComponent<ControlPogoPoints>().unUsedPoints += 1;

            PogoPoints.GetComponent<ControlPogoPoints>().usedPoints -= 1;

            

        }
        else if (usedAttributePoints <= 0 && savedUsedAttributePoints > 0)
        {
            //Poistetaan sessiossa valittu attribuutti piste
            savedUsedAttributePoints -= 1;
            maxUsableAtributePoints += 1;

            //Lisätään pogoPoints pisteisiin poistettu attribPunkti
            PogoPoints.GetComponent<ControlPogoPoints>().unUsedPoints += 1;

            PogoPoints.GetComponent<ControlPogoPoints>().usedPoints -= 1;
        }
		
		//text to panel
		UpdatePointsToPanel();
		
		//empty to arrowFrame
		PogoPoints.GetComponent<ControlPogoPoints>().UpdatePointsToText();
    }

    public void UpdatePointsToPanel ()
    {
        currentPointsText.GetComponent<Text>().text = (savedUsedAttributePoints + usedAttributePoints).ToString();
    }

    /// <summary>
    /// The shown total does not change. The cap stays as it is until CheckPoints recomputes it.
    /// </summary>
    public void SavePoints()
    {
        savedUsedAttributePoints += usedAttributePoints;
        usedAttributePoints = 0;
        UpdatePointsToPanel();
    }

    /// <summary>
    /// Both counts are zeroed here without returning any points to the ControlPogoPoints pool.
    /// </summary>
    public void RemovePoints()
    {
        //Varmistetaan että kaikki lisätyt pisteet poistetaan
        savedUsedAttributePoints = 0;
        usedAttributePoints = 0;
        UpdatePointsToPanel();
    }
}
