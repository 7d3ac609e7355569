/*
 * Fills a 2048×64 point-filtered texture with a red strip whose brightness follows a random walk,
 * and shows it in the attached RawImage. regenerate walks every pixel, row after row without
 * restarting, and calls NuevaSeccion whenever a section runs out; guardar writes the result as a
 * PNG.
 */
using UnityEngine;
using System.IO;

public class ImageGenerator : MonoBehaviour {
	Texture2D img;
	float recta;
	float curva;
	float curvaIntensidad;
	
	float plano;
	float pendiente;
	float pendienteIntensidad;	
	[Range(0,1)]
	public float CantidadDeCurvas = 0.5f;
	[Range(0,2)]
	public float IntensidadCurvas = 1.0f;
	float red = 50f;
	string imageName = "SinTitulo";

	/// <summary>
	/// Picks the next section: either a curve lasting about 10–300 pixels with a per-pixel slope,
	/// or a flat stretch lasting about 10–1000 pixels.
	/// </summary>
	void NuevaSeccion(){

		if(Random.Range(0.0f,1.0f) < CantidadDeCurvas){
			curva = Random.Range(0.1f,3.0f);
			recta = curva;
			curvaIntensidad = Random.Range(0.0f,10.0f)*IntensidadCurvas;
			// Centres the slope on zero, so with IntensidadCurvas 1 it spans -5 to 5, which is up
			// to ±0.5 brightness per pixel.
			curvaIntensidad-=5.0f* IntensidadCurvas;
			// At a clamp limit, a slope that would push further out is flipped back inward.
			if(red == 100 && curvaIntensidad > 0){
				curvaIntensidad*=-1.0f;
			}
			if(red == 0 && curvaIntensidad < 0){
				curvaIntensidad*=-1.0f;
			}
		}else{
			recta = Random.Range(0.1f,10.0f);
			curva = recta;
			curvaIntensidad = 0;
		}
	}
	// Use this for initialization
	void Start () {
		img = new Texture2D(2048,64, TextureFormat.RGB24, false,false);
		img.filterMode = FilterMode.Point;
		regenerate();
		
		GetComponent<UnityEngine.UI.RawImage>().texture = img;
	}
	
	public void regenerate(){
		red = 50f;
		for (int y = 0; y < 64; y++) {
			for (int x = 0; x < 2048; x++) {
				
				if(curva<=0.0f && recta<=0.0f){
					NuevaSeccion();
					
				}
				red+=curvaIntensidad * 0.1f;
				red = Mathf.Clamp(red,0,100);
				curva-=0.01f;
				recta-=0.01f;
				img.SetPixel(x,y,Color.red*(red*0.01f));
			}
		}
		img.Apply();
	}
	public void guardar(){
		SaveTextureToFile(img,imageName+".png");
	}
	public void setname(string newName){
		imageName = newName;
	}
	
	void SaveTextureToFile(Texture2D texture, string fileName) {
		byte[] bytes = texture.EncodeToPNG();
		var file = File.Open(Application.dataPath + "/levels/" + fileName, FileMode.Create);
		var binary = new BinaryWriter(file);
		binary.Write(bytes);
		file.Close();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
