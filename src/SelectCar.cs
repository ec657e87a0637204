/*
 * Button that finds the object named CarList once in Awake and, on click, calls its NextCar,
 * PrevCar or ChooseCar according to action.
 */
using UnityEngine;

public class SelectCar : Button1
{
    public Action action;
    public enum Action
    {
        Next,
        Prev,
        Select

    }

    private Transform carListT;
    private CarList carList;

    void Awake()
    {
        this.InitGO();
        if (this.carListT)
        {
            this.carList = this.carListT.gameObject.GetComponent<CarList>();
        }
    }

    private void InitGO()
    {
        try
        {
            // GameObject.Find returns null when no object matches, so reading transform throws,
            // the warning is logged and carList stays null.
            this.carListT = GameObject.Find("CarList").transform;
        }
        catch
        {
            Debug.LogWarning("GameObject CarList not found. This is NO GOOD !");
        }
    }

    public override void ButtonClick()
    {
        switch (this.action)
        {
            case Action.Next:
                this.carList.NextCar();
                break;
            case Action.Prev:
                this.carList.PrevCar();
                break;
            case Action.Select:
                this.carList.ChooseCar();
                break;
        }
    }
}
