using UnityEngine;
using UnityEngine.UI;

public class playerHealth : MonoBehaviour
{
    float currentHealth;
    public float MaxHealth;
    Animator Anim;
    public Text HP;
    // Start is called before the first frame update
    void Start()
    {
        currentHealth = MaxHealth;
        Anim = GetComponentInChildren<Animator>();
    }

   public void TakeDamage(float amount) {
        currentHealth -= amount;
        // Further hits at zero or below trigger Die again.
        if (currentHealth <= 0) {
            Die();
        }
    }
    void Die() {
        Anim.SetTrigger("Die");
    }

    // Update is called once per frame
    void Update()
    {
        // Format "0.0" shows 75.34 as "75.3" and 0.5 as "0.5".
        HP.text = currentHealth.ToString("0.0");
    }
}
