/*
 * Fills in the top three scores and the last score on each enable; checkTop(0) only reads and
 * saves nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class TopUI : MonoBehaviour {

	public UILabel[] labels;
	public UILabel lastLabel;

	private List<int> list;

	void OnEnable(){
		setData();
	}

	private void setData(){
		list = AssetsManager.checkTop(0);
		
		for(int i=0; i<3; ++i){
			labels[i].text = list[i]+"";
		}

		lastLabel.text = PlayerPrefs.GetInt("lastScore", 0)+"";
	}
}
