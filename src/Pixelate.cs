/*
 * Renders the camera image at a low, fixed height and stretches it back to the screen, which gives
 * a blocky pixel look. OnRenderImage builds the small render texture lazily over the first frames
 * and passes frames through unchanged until that texture exists. OnValidate rebuilds the texture
 * when height is edited, and OnDestroy frees it.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
// Pixelateという名前のclass。Component/Renderring/Ppixelateから開く
public class Pixelate : MonoBehaviour
{
	public int height = 144;
	int cachedHeight;

	Camera mainCamera;
	RenderTexture screen;

	//Valueが変更されるたびに　（最強ののCS機能）
	void OnValidate(){
		height = (int)Mathf.Max(height, 1);   //最低で１
		if( cachedHeight != height && screen != null ){   //screen入ってる、かつheightが入力数値と違う場合
			RenderTextureDescriptor descriptor = screen.descriptor;    //Descriptor = Screenの情報
			screen.Release();   //releaseは解放
			// Width follows the camera aspect and is truncated to an int, e.g. height 144 at
			// aspect 1.5 gives a 216 by 144 texture.
			descriptor.width = (int)(height * mainCamera.aspect);    //アスペクトで補正
			descriptor.height = height;    //descriptorはTextureたち
			screen = new RenderTexture(descriptor);   //screenを新設
			screen.filterMode = FilterMode.Point;   //filterModeをドットサイズ
			screen.Create();   //Createで生成
			cachedHeight = height;   //数値を保存しておく
		}
	}

	//Rendering毎（cameraがいなくても発火する）
	void OnRenderImage(RenderTexture src, RenderTexture dest){
		if( mainCamera == null ){   //mainCameraが空いてたら
			// Camera.main supplies the aspect, and it need not be the camera this component sits
			// on.
			mainCamera = Camera.main;    //mainCameraをいれる
			Graphics.Blit(src, dest);   //かわったことをしないまま出力
			return;  //1frame飛ばす
		}
		if( screen == null ){    //screenが空なら
			RenderTextureDescriptor descriptor = src.descriptor;    //Descriptor = Screenの情報
			descriptor.width = (int)(height * mainCamera.aspect);    //アスペクトで補正
			descriptor.height = height;    //descriptorはTextureたち
			screen = new RenderTexture(descriptor);   //screenを新設
			screen.filterMode = FilterMode.Point;   //filterModeをドットサイズ
			screen.Create();   //Createで生成
			Graphics.Blit(src, dest);   //かわったことをしないまま出力
			return;   //1frame飛ばす
		}
		// Copying into the small texture drops resolution, and the point filter then enlarges it
		// without smoothing, so each texel shows as a hard-edged block.
		Graphics.Blit(src, screen);
		Graphics.Blit(screen, dest);   //やっと出力
	}

	void OnDestroy(){   //この機能いるオブジェクトが役割終わって消えるとき
	if( screen != null ){
		screen.Release();   //releaseは解放
		}
	}
}
