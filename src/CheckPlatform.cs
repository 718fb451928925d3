using UnityEngine;
// 这个脚本在启动时将所在的object设为不激活

//CheckPlatform是一个Unity Component coponent里面有callback方法
//这些方法会在不同的时间被调用 {Update/Start/Awake/FixedUpdate}
public class CheckPlatform : MonoBehaviour {
	//这是一个构造方法 ==> 每当被创建的时候就会被调用(一般用于初始化)
	public CheckPlatform() {
	}
	//Unity 生命周期方法(从载入场景 -> 销毁场景) 这个方法会在创建之后执行
	void Start () {
		// Runs before the first rendered frame; reactivating the object never calls Start again.
		this.gameObject.SetActive(false);
	}
}
