using UnityEngine;

public class hareket : MonoBehaviour
{
public float attackbekleme;//knightın saldırı süresi
public float dashbekleme;//knightın dash süresi
public float zaman;//knight saldırı zamanlayıcı
public float zaman2;//knight dash zamanlayıcı

private Rigidbody2D rb2D;//karakter
public float speed;//karakterin hızı
public float currentspeed;
public float attackRange;
public LayerMask enemyLayers;

public Transform attackPoint;

public int attackDamage;//düşmana verilen hasar
public int maxHealth;//oyuncunun maks can değeri
public int currentHealth;//oyuncunun güncel can değeri

private Vector3 istikamet;//karakterin koordinatları

public float dashforce;// knightın dash atma gücü

public GameObject canbar;//oyuncunun can barı

public Animator anim;//karakterin animasyonları
public GameObject wiz;//wizard
public GameObject arc;//archer
public GameObject hea;//healer

void Start()
{
    currentHealth = maxHealth;
    rb2D = GetComponent<Rigidbody2D>();
    //zamanlayıcıların hazır olarak başlamasını sağlıyoruz.
    zaman = attackbekleme;
    zaman2 = dashbekleme;

    //karakter hangi diğer karakterle kesişmiyor, değmiyor.
    Physics2D.IgnoreCollision(hea.gameObject.GetComponent<Collider2D>(), GetComponent<Collider2D>());
    Physics2D.IgnoreCollision(arc.gameObject.GetComponent<Collider2D>(), GetComponent<Collider2D>());
    Physics2D.IgnoreCollision(wiz.gameObject.GetComponent<Collider2D>(), GetComponent<Collider2D>());
}

void Update()
{
    //wasd tuşlarının tanımlanması
    float y = Input.GetAxis("Vertical");
    float x = Input.GetAxis("Horizontal");

    //koordinatlar
    istikamet = new Vector3(x, y, 0f);
    // Normalizing keeps the dash force the same on diagonals, for example (1,1) becomes about
    // (0.707,0.707).
    istikamet.Normalize();

     if(x>0)
     {
        transform.localScale = new Vector3(1f,1f,1f);
        anim.SetBool("sag",true);
     }
     else if(x<0)
     {
        transform.localScale = new Vector3(-1f,1f,1f);
        anim.SetBool("sag",true);
     }
     else
        anim.SetBool("sag",false);

     if(y>0)
        anim.SetBool("arka",true);
     else
        anim.SetBool("arka",false);

    //sol üst tuşu shift ise,
    if (Input.GetKey(KeyCode.LeftShift))
    {
        //karakterin hızı 1.5 katına çıkar böylece koşar.
        currentspeed = speed * 1.5f;
    }
    else
    {
        currentspeed = speed;//eğer sol üst tuşu shift değilse normale iner.
    }
    //hareketi kare hızından bağımsız olması için
    //Time.deltaTime ile güncelliyoruz.
    transform.position += new Vector3(x, y, 0f) * Time.deltaTime * currentspeed;

    zaman += Time.deltaTime;
    zaman2 += Time.deltaTime;

    //dash atması veya saldırı yapması için bekleme süresinin
    //dolmuş olması şartını koşuyoruz.
    if (Input.GetMouseButtonDown(0) && zaman >= attackbekleme)
    {
        saldır();
    }
    // Dash pushes along istikamet, so with no input held the force is zero, yet the cooldown still
    // restarts.
    if (Input.GetKeyDown("space") && zaman2 >= dashbekleme)
    {
        Dash();
    }
}
//eğer karakter kapıya değerse kapı açılır ve karakter geçer.
void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag == "kapi")
        {
            other.gameObject.GetComponent<Animator>().SetTrigger("ac");
            // Turning off the door's collider lets the knight walk through after the open
            // animation starts.
            other.gameObject.GetComponent<Collider2D>().enabled = false;//kapıdan geçilebilmesi
        }
    }

void Dash()
{
    zaman2 = 0;//dashtan sonra zamanlayıcı başlar
    rb2D.AddForce(istikamet * dashforce);//koordinatlar içerisinde force uygulanır.
}

void saldır()
{
    anim.SetTrigger("hit");//saldırı animasyonu uygulanır.
    zaman = 0;//saldırıdan sonra zamanlayıcı başlar
    Collider2D[] rakipler = Physics2D.OverlapCircleAll(attackPoint.position,attackRange, enemyLayers);
    
    //her rakibe saldır.
    foreach (Collider2D rakip in rakipler)
    {
        Debug.Log("enemy hit");//console rakip vuruldu

        //düşman boss için veya sıradan bir düşman için değişir.
        //ilk if boss için ikinci düşman içindir.
        if(rakip.GetComponent<Enemy>() == null)
        {
        rakip.GetComponent<BossScript>().TakeDamage(attackDamage, attackPoint.position);
        }
        else
        {
           rakip.GetComponent<Enemy>().TakeDamage(attackDamage, attackPoint.position);
        }
       
    }
}

void OnDrawGizmosSelected()
{
    Gizmos.DrawWireSphere(attackPoint.position,attackRange);
}

//eğer alınan hasar miktarı can sayacından yüskekse
    public void damageye(int dmg)
    {
        currentHealth -= dmg;
        // The bar is updated before the death check, so at zero or below it shrinks fully before
        // being hidden.
        cankontrol();
        if(currentHealth <= 0)
        {
            Die();
            Debug.Log("player dead");
        }
        
    }

//ölünce yapılacaklar
void Die()
{
    GetComponent<Collider2D>().enabled = false;//hem fiziksel olarak öldükten sonra fazla takılmamaları için
    // Disabling this script stops all input handling after death.
    this.enabled = false;//hem de console'dan kontrol edilebilsin diye
    canbar.SetActive(false);//can bar yok edilir.
}

//hasar aldıktan sonra can barındaki azalmayı belirlediğimiz kod
public void cankontrol()
{
    // The bar's width is the health fraction, for example 30 out of 100 gives 0.3, and a negative
    // health value gives a negative scale.
    canbar.transform.localScale = new Vector3((float)currentHealth/maxHealth, 1f, 1f);
}
    
}
