/*
 * Counts collisions with Boundary- or AICar-tagged objects as damage, adding 10 to the shared
 * PlayerTimer._damage and 0.1 to the linked UISlider each time.
 */
using UnityEngine;

public class CarDamage : MonoBehaviour {

	public GameObject _damageBar;
	private UISlider _damage;
	// Use this for initialization
	void Start () {
		// The slider is looked up once here; without a UISlider on _damageBar, each later
		// collision logs an error instead.
		_damage = _damageBar.GetComponent<UISlider>();
	}
	
	void OnCollisionEnter(Collision _collision) {
		if(_collision.gameObject.tag == "Boundary"){
			if(PlayerTimer._damage <= 100){
				PlayerTimer._damage += 10;
				ChangeSliderValue();
			}
		}else if(_collision.gameObject.tag == "AICar"){
			if(PlayerTimer._damage <= 100){
				PlayerTimer._damage += 10;
				ChangeSliderValue();
			}
		}
	}

	void ChangeSliderValue(){
		if(_damage == null){
			Debug.LogError("Progress Object missing UISlider");
		}else{
			if(_damage.value <= 1){
				_damage.value = _damage.value + 0.1f;
			}
		}
	}
}
