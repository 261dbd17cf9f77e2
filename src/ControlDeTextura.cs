/*
 * Swaps the layer textures of one multilayer material on this object's renderer. Each Cambiar
 * method re-fetches the material at index _m_indice from Renderer.materials and stores the texture
 * in a private field behind a read-only property. It then writes the texture to its shader slot
 * only if the object is active and the shader name is exactly "Shaders autor/Mobile/Multicapa".
 * Because every setter re-fetches first, a material given to AsignarMaterial is replaced by the
 * next setter call.
 */
using UnityEngine;

public class ControlDeTextura : MonoBehaviour
{
    
    
	//BooleanoDebugControlDeTextura
	public bool _Debug;

	//Indica el componente material que queremos cambiar//
	public int _m_indice;

    //Material que vamos a modificar
    Material _material_a_cambiar;

	//Instancia de las imagenes que se recibiran
	Texture2D _fondo;
	/// <summary>
	/// Each field keeps the last texture passed in, even when it could not be applied to the
	/// material.
	/// </summary>
	Texture2D _foto;
	Texture2D _rareza;
	Texture2D _escudo;
	Texture2D _n_sup;
	Texture2D _n_inf;
	Texture2D _n_der;
	Texture2D _n_izq;

	//Definimos los accesores de las imagenes
	public Texture2D fondo{ get{ return _fondo;}}
	/// <summary>
	/// These report the stored texture, which may differ from what the material shows if the setter
	/// skipped applying it.
	/// </summary>
	public Texture2D foto{ get{ return _foto;}}
	public Texture2D rareza{ get{ return _rareza;}}
	public Texture2D escudo{ get{ return _escudo;}}
	public Texture2D N_Sup { get{ return _n_sup;}}
	public Texture2D N_Inf { get{ return _n_inf;}}
	public Texture2D N_Der { get{ return _n_der;}}
	public Texture2D N_Izq { get{ return _n_izq;}}

	/// <summary>
	/// _Debug is reset to false here and again in Start, so an inspector value is overridden; only
	/// setting it after Start enables the logs.
	/// </summary>
	void Awake()
	{
		RecargarMaterial();
		_Debug = false;
		
	}

    // Use this for initialization
    void Start()
	{
		_Debug = false;
		RecargarMaterial();
	}

	/// <summary>
	/// Logs the current shader name, useful for checking it against the exact string the setters
	/// compare.
	/// </summary>
	public  void nombre_del_shader(){
		Debug.Log (this._material_a_cambiar.shader.name.ToString());
	}



	public void CambiarFondo(Texture2D img){

		// Re-fetching here means the value of _m_indice at call time decides which material gets
		// the texture.
		RecargarMaterial();



		_fondo = img;
		if(_Debug)
			Debug.Log("Se procede a cambiar la imagen del fondo");

		// activeSelf checks only this object; when it is inactive the texture is stored above but
		// not applied, and nothing re-applies it on activation, so the setter must be called
		// again.
		if (gameObject.activeSelf) {
			// A material with any other shader is left unchanged, without a warning.
			if (_material_a_cambiar.shader.name == "Shaders autor/Mobile/Multicapa") {
				if(_Debug)
					Debug.Log("El shader coincide, se puede cambiar la imagen de fondo");
				_material_a_cambiar.SetTexture ("_Fondo",img);
			}
		} else
			Debug.LogWarning ("El objeto no esta activo, no se puede acceder al material");
	}

	public void CambiarFoto(Texture2D img){

		RecargarMaterial();
		

		_foto = img;

		if (gameObject.activeSelf) { 
			if (_material_a_cambiar.shader.name == "Shaders autor/Mobile/Multicapa") {
				_material_a_cambiar.SetTexture ("_Foto",img);
			}
		} else
			Debug.LogWarning ("El objeto no esta activo, no se puede acceder al material");
	}

	public void CambiarRareza(Texture2D img){

		RecargarMaterial();

		_rareza = img;

		if (gameObject.activeSelf) { 
			if (_material_a_cambiar.shader.name == "Shaders autor/Mobile/Multicapa") {
				_material_a_cambiar.SetTexture ("_Rareza",img);
			}
		} else
			Debug.LogWarning ("El objeto no esta activo, no se puede acceder al material");
	}

	public void CambiarEscudo(Texture2D img){

		RecargarMaterial();

		_escudo = img;
		if (_Debug)
			Debug.Log("Se procede a cambiar la imagen del escudo");

		if (gameObject.activeSelf) {
			if (_material_a_cambiar.shader.name == "Shaders autor/Mobile/Multicapa") {
				if(_Debug)
					Debug.Log("El shader coincide, se puede cambiar la imagen del escudo");
				_material_a_cambiar.SetTexture ("_Sield",img);
			}
		} else
			Debug.LogWarning ("El objeto no esta activo, no se puede acceder al material");
	}

	public void CambiarNSuperior(Texture2D img){

		RecargarMaterial();

		_n_sup = img;
		if (_Debug)
			Debug.Log("Se procede a cambiar la imagen del numero superior");

		
		if (gameObject.activeSelf) {
			if (_material_a_cambiar.shader.name == "Shaders autor/Mobile/Multicapa") {
				if(_Debug)
					Debug.Log("El shader coincide, se puede cambiar la imagen del numero superior");
				_material_a_cambiar.SetTexture ("_NSup",img);
			}
		} else
			Debug.LogWarning ("El objeto no esta activo, no se puede acceder al material");
	}

	public void CambiarNInferior(Texture2D img){

		RecargarMaterial();

		_n_inf = img;
		if (_Debug)
			Debug.Log("Se procede a cambiar la imagen del numero inferior");
		
		if (gameObject.activeSelf) {
			if (_material_a_cambiar.shader.name == "Shaders autor/Mobile/Multicapa") {
				if(_Debug)
					Debug.Log("El shader coincide, se puede cambiar la imagen del numero inferior");
				_material_a_cambiar.SetTexture ("_NInf",img);
			}
		} else
			Debug.LogWarning ("El objeto no esta activo, no se puede acceder al material");
	}

	public void CambiarNDerecha(Texture2D img){

		RecargarMaterial();

		_n_der = img;
		if (_Debug)
			Debug.Log("Se procede a cambiar la imagen del numero de la derecha");
		
		if (gameObject.activeSelf) {
			if (_material_a_cambiar.shader.name == "Shaders autor/Mobile/Multicapa") {
				if(_Debug)
					Debug.Log("El shader coincide, se puede cambiar la imagen del numero de la derecha");
				_material_a_cambiar.SetTexture ("_NDer",img);
			}
		} else
			Debug.LogWarning ("El objeto no esta activo, no se puede acceder al material");
	}

	public void CambiarNIzquierda(Texture2D img){

		RecargarMaterial();

		_n_izq = img;
		if (_Debug)
			Debug.Log("Se procede a cambiar la imagen del numero de la izquierda");
		
		if (gameObject.activeSelf) {
			if (_material_a_cambiar.shader.name == "Shaders autor/Mobile/Multicapa") {
				if(_Debug)
					Debug.Log("El shader coincide, se puede cambiar la imagen del numero de la izquierda");
				_material_a_cambiar.SetTexture ("_NIzq",img);
			}
		} else
			Debug.LogWarning ("El objeto no esta activo, no se puede acceder al material");
	}

	/// <summary>
	/// Takes effect on the next Cambiar call, which re-reads the material at the new index.
	/// </summary>
	public void CambiarIndice(int i) {
		_m_indice = i;
	}


	public void AsignarMaterial(Material _mat)
	{

		// Overwritten by RecargarMaterial at the start of every setter, so until then it only
		// affects nombre_del_shader.
		_material_a_cambiar = _mat;

	}

	private void RecargarMaterial(){

		// Accessing materials gives this renderer its own copies, so texture changes affect only
		// this object; an index outside the array throws IndexOutOfRangeException.
		_material_a_cambiar = gameObject.GetComponent<Renderer> ().materials [_m_indice];

	}
}
