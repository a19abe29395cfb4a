using UnityEngine;

/// <summary>
/// Tấm lưới mở ra khi bắn (tag SPIDE, có trigger collider); FishController trừ hp của cá nó chạm
/// vào bằng damage của viên đạn đã tạo ra nó.
/// </summary>
public class SpideController : MonoBehaviour {

	public int damage;															//Sát thương của viên đạn, WeaponController gán khi bắn
}
