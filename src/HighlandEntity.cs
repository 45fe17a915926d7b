using UnityEngine;
using UnityEngine.UI;
//碰撞用的落脚点
public class HighlandEntity : MonoBehaviour
{
	[Header("属性")]
	public int highlandID;

	public int coinReword;

	public int happinessReword;


	/// <summary>
	/// Sells this item once, after f seconds.
	/// </summary>
	public void SellOutSelf(float f)
    {
		Invoke("DestorySelf", f);
	}
	public void DestryMe()
    {
		Destroy(gameObject,0.1f);
    }

	void AddR()
    {
		gameObject.AddComponent<Rigidbody>();
    }

	/// <summary>
	/// Adds this item's coin reward, then hides the mesh and destroys it after 0.5 s.
	/// </summary>
	private void DestorySelf()
	{
		AudioSource audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.clip = Resources.Load("Audios/Coin") as AudioClip;
		audioSource.Play();
		audioSource.volume = AudioManager.Instance.musicEffValue;
		PlayerContorller.Instance.playerData.characterData.coin += coinReword;
		transform.GetComponent<MeshRenderer>().enabled = false;
		Instantiate(Resources.Load("Particle/coinParticle") as GameObject,this.transform.position,Quaternion.identity);
		Destroy(gameObject,0.5f);
	}
}
