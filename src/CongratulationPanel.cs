/*
 * Holds the jem and coin objects and their labels, assigned from outside; it has no logic.
 */
using UnityEngine;

public class CongratulationPanel : MonoBehaviour {

	public GameObject jem;
	public GameObject coin;
	public GameObject jem_lbl;
	public GameObject coin_lbl;
}
