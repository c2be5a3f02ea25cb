/*
 * Runs a countdown display: each time the component is enabled, ready shows label3, label2, label1
 * and then labelGO, one per second at the same spot. Afterwards it parks all four 100000 units
 * off-screen. Awake stores the instance in self and hides every label first.
 */
using UnityEngine;
using System.Collections;

public class ReadyUI : MonoBehaviour {
		public static ReadyUI self;
		public GameObject  label1;
		public GameObject label2;
		public GameObject label3;
		public GameObject labelGO;
		void Awake () {
				self=this;
				label1.transform.localPosition = Vector3.left * 100000;
				label2.transform.localPosition = Vector3.left * 100000;
				label3.transform.localPosition = Vector3.left * 100000;
				labelGO.transform.localPosition = Vector3.left * 100000;
		}
		void OnEnable () {
				// The coroutine is started by name, so each enabling starts a fresh run, and
				// deactivating the object stops it.
				StartCoroutine("ready");
		}

		IEnumerator ready () {
				// Each step places all four labels, so only one shows even if an earlier run was
				// cut short; the whole sequence lasts about four seconds.
				label1.transform.localPosition = Vector3.left * 100000;
				label2.transform.localPosition = Vector3.left * 100000;
				label3.transform.localPosition = new Vector3 (0.5f, 27.5f, -2);
				labelGO.transform.localPosition = Vector3.left * 100000;
				yield return new WaitForSeconds (1.0f);
				
				label1.transform.localPosition = Vector3.left * 100000;
				label2.transform.localPosition = new Vector3 (0.5f, 27.5f, -2);
				label3.transform.localPosition = Vector3.left * 100000;
				labelGO.transform.localPosition = Vector3.left * 100000;
				yield return new WaitForSeconds (1.0f);
				
				label1.transform.localPosition = new Vector3 (0.5f, 27.5f, -2);
				label2.transform.localPosition = Vector3.left * 100000;
				label3.transform.localPosition = Vector3.left * 100000;
				labelGO.transform.localPosition = Vector3.left * 100000;
				yield return new WaitForSeconds (1.0f);
				
				label1.transform.localPosition = Vector3.left * 100000;
				label2.transform.localPosition = Vector3.left * 100000;
				label3.transform.localPosition = Vector3.left * 100000;
				labelGO.transform.localPosition = new Vector3 (0.5f, 27.5f, -2);
				yield return new WaitForSeconds (1.0f);
				
				// After the last step nothing is visible until the next enable.
				label1.transform.localPosition = Vector3.left * 100000;
				label2.transform.localPosition = Vector3.left * 100000;
				label3.transform.localPosition = Vector3.left * 100000;
				labelGO.transform.localPosition = Vector3.left * 100000;
		}
}
