using UnityEngine;

public class ArrowSpeed : MonoBehaviour
{
   public float speed;
   public Rigidbody2D rb2D;
   string ENEMY_TAG = "enemy";
   [SerializeField]
   GameObject[] enemies;
   public int attackDamage;
   int rand;
   int noEnemies = 3;
   Vector3 tempPos;
   GameObject archer;
   GameObject archersprite;
   Animator anim;

   void Awake()
   {

   }

   void Start()
   { 
      //archerin olduğu tüm alanda, archer karakteri ve
      //archerin animasyonlarını kullanan archersprite
      //karakteri buluyoruz.
      archer = GameObject.FindGameObjectWithTag("archer");
      archersprite = GameObject.FindGameObjectWithTag("archersprite");
      anim = archersprite.GetComponent<Animator>();//archersprite animatorünü animasyonu
      //kullanmak için anim olarak tanımlıyoruz.
      
       rb2D = GetComponent<Rigidbody2D>();//okumuzun kendisi
      enemies = GameObject.FindGameObjectsWithTag(ENEMY_TAG);//haritada
      //bulunan etiketi "enemy" düşmanların dizi olarak sıraya konmuş halini
      // alıyoruz

      rand = Random.Range(0, noEnemies);//0 ile 3 arasında rastgele bir sayı seç.
      if(enemies.Length == 0)
      {
          Destroy(gameObject);
      }
      else
      {
      // The target is read from the archer's impvec field; when no enemy exists the arrow is
      // destroyed instead, and tempPos stays at its default.
      tempPos = archer.GetComponent<Archer>().impvec;
      }
      // If the target point equals the arrow's position, direction stays zero and no force is
      // applied.
      Vector3 direction = tempPos - transform.position;
      direction.Normalize();
      //okun vector koordinatları
      rb2D.AddForce(direction * speed);

      // Pointing the arrow's right axis at the target makes the sprite face its flight direction.
      transform.right = (tempPos - transform.position);//okun yön değiştirmesi için
      // An arrow that hits nothing is removed after 5 seconds.
      Destroy(gameObject, 5f);//sahneden okun 5 saniye sonra yok edilmesi

      //okun yönüne bağlı olarak archer karakterin yönünü değiştiriyoruz.
      if(direction.x > 0)
      {
       // Flipping the archer's x scale makes it face the side the arrow flies to, and a direction
       // with x of zero leaves it unchanged.
       archer.transform.localScale = new Vector3(1f,1f,1f);
       
      }
      else if(direction.x < 0)
      {
       archer.transform.localScale = new Vector3(-1f,1f,1f);
       
      }
      
   }
   void Update()
   {
      
   }
   //dost ok düşmana ulaşırsa düşman yara alır.
      void OnTriggerEnter2D(Collider2D c)
      {
          if(c.gameObject.tag == ENEMY_TAG)
          {
              // Multiplying the position by 100 and dividing by 100 gives back the same vector.
              c.gameObject.GetComponent<Enemy>().TakeDamage(attackDamage,c.gameObject.transform.position*100/100);
              // The arrow is destroyed on its first enemy hit, so it damages only one target.
              Destroy(gameObject);
          }

      }

}
