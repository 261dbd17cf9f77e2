using UnityEngine;

public class MonedaData : MonoBehaviour {
    public GameObject MonedaAzul;           // Variables para instanciar
    public GameObject MonedaLila;           // las monedas en los
    public GameObject MonedaBase;           // respectivos sectores
    public GameObject RotateLila;
    public GameObject RotateAzul;


    public int valor;                       // Variable que define qué tipo de moneda es el objeto
    GameObject Mon;                         // Variable para guardar la instancia

    public void Cambio()
    {
        if (MonedaBase) Destroy(MonedaBase);        // Destruye la moneda base si es que 'existe'
        switch (valor)                              // En este caso switch es utilizado de mejor manera porque se elige entre 3 opciones
        {
            case 1:
                Mon = Instantiate(MonedaAzul, transform.position, transform.rotation);
                Mon.transform.SetParent(this.transform);
                break;
            case -1:
                Mon = Instantiate(MonedaLila, transform.position, transform.rotation);
                Mon.transform.SetParent(this.transform);
                break;
            default:
                break;
        }
    }
    public void SegundoCambio()
    {
        Destroy(Mon);       // Destruye la instancia anterior
        switch (valor)
        {
            case 1:
                Mon = Instantiate(RotateAzul, transform.position, transform.rotation);
                Mon.transform.SetParent(this.transform);
                break;
            case -1:
                Mon = Instantiate(RotateLila, transform.position, transform.rotation);
                Mon.transform.SetParent(this.transform);
                break;
            default:
                break;
        }
    }

    public void Destroy_All()
    {
        Destroy(this.gameObject);
    }
}
