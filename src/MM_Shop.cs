/*
 * Runs a paged shop with four tabs. Each bookmark method parks the current pages, lights its tab
 * marker, points pages at that tab's list and calls ShowTut, which resets to page 0. NextPage and
 * BackPage move one page at a time: the shown page goes to the origin and the others stay parked.
 * They also play or retract the arrow animations, and isLeftShow and isRightShow record which
 * arrows are out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MM_Shop : MonoBehaviour {
	
	/// <summary>
	/// The bookmark methods assign one of the tab lists to this field, so afterwards it refers to
	/// that same list object, not a copy.
	/// </summary>
	public List<Transform> pages;   //lista wszystkich ustawionych gui
	
	public List<Transform> skullsList;
	public List<Transform> deadlingsList;
	public List<Transform> powerUpList;
	public List<Transform> bundlesList;
	
	bool canAlpha = true;
	bool canAlpha2 = true;
	
	int currentPage = 0;    //aktualna strona gui
	
	public Animation buttonLeft;
	public Animation buttonRight;
	
	public GameObject marker1;
	public GameObject marker2;
	public GameObject marker3;
	public GameObject marker4;

	
	bool isRightShow = false;
	bool isLeftShow = false;
	
	public void ShowSkullsBookmark()
	{
		// This parks the old tab's pages before pages is switched, so none of them stays on
		// screen.
		for (int i=0; i<pages.Count; i++)
		{
			pages[i].transform.localPosition = new Vector3(1200.0f, 0.06f, -249.0852f);
		}
		ShowMarker(1);
		pages = skullsList;
		ShowTut();
	}
	
	public void ShowDeadlingsBookmark()
	{
		for (int i=0; i<pages.Count; i++)
		{
			pages[i].transform.localPosition = new Vector3(1200.0f, 0.06f, -249.0852f);
		}
		ShowMarker(2);
		pages = deadlingsList;
		ShowTut();
	}
	
	public void ShowPowerUpBookmark()
	{
		for (int i=0; i<pages.Count; i++)
		{
			pages[i].transform.localPosition = new Vector3(1200.0f, 0.06f, -249.0852f);
		}
		ShowMarker(3);
		pages = powerUpList;
		ShowTut();
	}
	
	public void ShowBundlesBookmark()
	{
		for (int i=0; i<pages.Count; i++)
		{
			pages[i].transform.localPosition = new Vector3(1200.0f, 0.06f, -249.0852f);
		}
		ShowMarker(4);
		pages = bundlesList;
		ShowTut();
	}
	

	private void ShowMarker(int whatMarker)
	{
		switch (whatMarker)
		{
		case 1:
			marker1.SetActive(true);
			marker2.SetActive(false);
			marker3.SetActive(false);
			marker4.SetActive(false);
			break;
		case 2:
			marker1.SetActive(false);
			marker2.SetActive(true);
			marker3.SetActive(false);
			marker4.SetActive(false);
			break;
		case 3:
			marker1.SetActive(false);
			marker2.SetActive(false);
			marker3.SetActive(true);
			marker4.SetActive(false);
			break;
		case 4:
			marker1.SetActive(false);
			marker2.SetActive(false);
			marker3.SetActive(false);
			marker4.SetActive(true);
			break;
		}
	}
	
	public void ShowTut()
	{
		
		buttonLeft.gameObject.SetActive(false);
		// pages must hold at least one entry, or the indexing of page 0 below throws.
		currentPage = 0;   //ustawa aktualna strone na czAsterska
		//czyścimy aby nie zostawala zadna transform
		for (int i=0; i<pages.Count; i++)
		{
			pages[i].transform.localPosition = new Vector3(1200.0f, 0.06f, -249.0852f);
		}
		//wlaczamy wybrany tutorial
		pages[currentPage].transform.localPosition = new Vector3(0.0f, 0.06f, 0.0f);
		StartCoroutine(_ShowTut());
	}
	
	public IEnumerator _ShowTut()
	{
		// A zero wait still makes the arrow logic resume on a later frame.
		yield return new WaitForSeconds(0.0f);
		// ShowTut always starts on page 0, so with several pages only the right arrow is shown.
		// With a single page, any arrow that is out is retracted.
		if (pages.Count != 1)
			ShowButtonsRight();
		if (pages.Count == 1)
		{
			if(isLeftShow) HideButtonsLeft();
			if(isRightShow) HideButtonsRight();
		}
	}
	
	void ShowButtonsLeft()
	{
		buttonLeft.animation["MenuShopLeftButton"].speed = 1.0f;
		buttonLeft.Play();
		isLeftShow = true;
	}
	
	void ShowButtonsRight()
	{
		buttonRight.animation["MenuShopRightButton"].speed = 1.0f;
		buttonRight.Play();
		isRightShow=true;
	}
	
	void HideButtonsLeft()
	{
		buttonLeft.animation["MenuShopLeftButton"].speed = -1.0f;
		// Setting the speed to -1 and the time to the clip length plays the show animation
		// backwards from its end, which retracts the arrow.
		buttonLeft.animation["MenuShopLeftButton"].time = buttonLeft.animation["MenuShopLeftButton"].length;
		buttonLeft.animation.Play("MenuShopLeftButton");
		isLeftShow = false;
	}
	
	void HideButtonsRight()
	{
		buttonRight.animation["MenuShopRightButton"].speed = -1.0f;
		buttonRight.animation["MenuShopRightButton"].time = buttonRight.animation["MenuShopRightButton"].length;
		buttonRight.animation.Play("MenuShopRightButton");
		isRightShow = false;
	}
	
	void NextPage()
	{
		buttonLeft.gameObject.SetActive(true);
		// On the last page the index stays the same and that page is placed again. With 3 pages on
		// page 1, this moves to page 2, shows the left arrow if it is hidden and retracts the
		// right arrow.
		if (currentPage+1 < pages.Count)  
		{
			pages[currentPage].transform.localPosition = new Vector3( 1200.0f, 0.06f, -249.0852f);
			currentPage++;	//przełączanie strony na kolejną
		}
		if (currentPage < pages.Count)
			pages[currentPage].transform.localPosition = new Vector3(0.0f, 0.06f, 0.0f);
		if (currentPage > 0 && !isLeftShow)
			ShowButtonsLeft();
		if (currentPage == pages.Count-1)
			if(isRightShow)
				HideButtonsRight();
	}
	
	void BackPage()
	{
		// On page 0 no page moves, but the arrows below are still updated.
		if (currentPage-1 >= 0)
		{
			pages[currentPage].transform.localPosition = new Vector3( 1200.0f, 0.06f, -249.0852f);
			currentPage--;
			pages[currentPage].transform.localPosition = new Vector3(0.0f, 0.06f, 0.0f);
		}
		if (currentPage >=0 && !isRightShow)
			ShowButtonsRight();
		if (currentPage == 0)
			if(isLeftShow)
				HideButtonsLeft();
	}
	
	void SkipTutorial()
	{
		StartCoroutine(SkipTut());
	}
	
	
	IEnumerator SkipTut()
	{
		// The two 0.4-second waits give the arrows 0.8 seconds to retract before the shop object
		// is deactivated.
		if(isLeftShow) HideButtonsLeft();
		if(isRightShow) HideButtonsRight();
		yield return new WaitForSeconds(0.4f);
		yield return new WaitForSeconds(0.4f);
		this.gameObject.SetActive(false);
			
	}
}
