/*
 * Works like a radio button. Clicking a selectable option clears IsSelected on the six linked
 * options and then marks itself. Every frame, a selected option writes its OptionValue into the
 * PlayerStats on the object named Solid.
 */
using UnityEngine;

public class OptionSelector : MonoBehaviour {
	public bool IsSelectable;
	public bool IsSelected;
	public GameObject OptionOne;
	public GameObject OptionTwo;
	public GameObject OptionThree;
	public GameObject OptionFour;
	public GameObject OptionFive;
	public GameObject OptionSix;
	public string OptionValue;
	// Use this for initialization
	void Start () {
	}
	void OnMouseDown(){
		if(IsSelectable==true){
			OptionSelector option1=OptionOne.GetComponent<OptionSelector>();
			option1.IsSelected=false;
			OptionSelector option2=OptionTwo.GetComponent<OptionSelector>();
			option2.IsSelected=false;
			OptionSelector option3=OptionThree.GetComponent<OptionSelector>();
			option3.IsSelected=false;
			OptionSelector option4=OptionFour.GetComponent<OptionSelector>();
			option4.IsSelected=false;
			OptionSelector option6=OptionSix.GetComponent<OptionSelector>();
			option6.IsSelected=false;
			OptionSelector option5=OptionFive.GetComponent<OptionSelector>();
			option5.IsSelected=false;
			// This is set after the clearing, so it survives when this object is one of the six
			// linked options.
			IsSelected=true;
		}
	}
	// Update is called once per frame
	void Update () {
	PlayerStats player=GameObject.Find("Solid").GetComponent<PlayerStats>();
		if(IsSelected==true){
			player.SelectedOption=OptionValue;

		}
	}
}
