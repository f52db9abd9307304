/*
 * An image effect that blits the camera image through a material built lazily from a shader found
 * by name. It falls back to a plain copy when the shader is missing, and it disables itself where
 * effects or the shader are unsupported.
 */
using System;
using UnityEngine;

public class ShadowBlur: MonoBehaviour {
	private Material curMaterial;
	public Shader shader;
	public Vector4 _BlurOffsets;
	public Vector4 _MainTex_TexelSize;
	public Material myMaterial {
		get {
			// OnDisable destroys the material, so the next access here builds a new one.
			if (this.curMaterial == null) {
				this.shader = Shader.Find("Hidden/Huse");
				this.curMaterial = new Material(this.shader);
				this.curMaterial.shader.hideFlags = HideFlags.HideAndDontSave;
				// HideAndDontSave keeps the material and shader out of the hierarchy and out of
				// saved scenes.
				this.curMaterial.hideFlags = HideFlags.HideAndDontSave;
			}
			return this.curMaterial;
		}
	}
	private void OnDisable() {
		if (this.curMaterial != null) {
			UnityEngine.Object.DestroyImmediate(this.curMaterial);
		}
	}
	public ShadowBlur() {
		this._BlurOffsets = new Vector4(4f, 4f, 0f, 0f);
		this._MainTex_TexelSize = new Vector4(512f, 512f, 0f, 0f);
	}
	private void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture) {
		if (this.myMaterial.shader != null) {
			Graphics.Blit(sourceTexture, destTexture, this.myMaterial);
		} else {
			Graphics.Blit(sourceTexture, destTexture);
		}
	}
	private void Start() {
		if (!SystemInfo.supportsImageEffects) {
			base.enabled = false;
		} else {
			if (this.myMaterial.shader != null && !this.myMaterial.shader.isSupported) {
				base.enabled = false;
			}
		}
	}
}
