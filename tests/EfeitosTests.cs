/*
 * Checks the image and sound effect scripts. Each one is built inactive with a renderer or audio
 * source, wired, activated and then stepped; the second argument of Host.Step sets the frame
 * length.
 */
using UnityEngine;
using Xunit;

public class EfeitosTests : Cena {

	static T ComRenderer<T> () where T : Component {
		var efeito = Novo<T>();
		efeito.gameObject.AddComponent<MeshRenderer>();
		return efeito;
	}

	static AnimaTextura Animacao (bool loop){
		var anima = ComRenderer<AnimaTextura>();
		anima.clipe = new[] { new Texture2D(1, 1), new Texture2D(1, 1) };
		anima.fps = 10;
		anima.loop = loop;
		return Ativo(anima);
	}

	[Fact]
	public void EfeitosDeImagemESom (){
		var anima = Animacao(false);
		// At 10 fps a frame lasts 0.1 s. Three steps of 0.03 s make 0.09 s, still frame 0, and the
		// fourth reaches 0.12 s and frame 1. By 0.24 s the clip, which does not loop, has ended
		// and the script has switched itself off.
		Host.Step(3, 0.03f);
		Assert.Same(anima.clipe[0], anima.renderer.material.mainTexture);
		Host.Step(1, 0.03f);
		Assert.Same(anima.clipe[1], anima.renderer.material.mainTexture);
		Host.Step(4, 0.03f);
		Assert.False(anima.enabled);

		var fade = ComRenderer<ColorFade>();
		fade.velocidade = 2;
		Ativo(fade);
		Host.Step(13);
		// Alpha falls by velocidade per second: 13 steps make 0.26 s, so alpha is about 1 − 0.52 =
		// 0.48.
		Assert.InRange(fade.renderer.material.color.a, 0.45f, 0.5f);
		Host.Step(15);
		Assert.Equal(0, fade.renderer.material.color.a);
		Assert.False(fade.enabled);

		var material = ComRenderer<MudarMaterial>();
		material.material = new Material();
		Assert.Same(material.material, Ativo(material).renderer.material);
		var textura = ComRenderer<MudarTextura>();
		textura.img = new Texture2D(1, 1);
		Assert.Same(textura.img, Ativo(textura).renderer.material.mainTexture);
		var vazia = Ativo(ComRenderer<MudarTextura>());
		Assert.NotNull(vazia.renderer.material.mainTexture);

		var rodar = Novo<Rodar>();
		rodar.intensidade = new Vector3(0, 90, 0);
		Ativo(rodar);
		var mover = Novo<MoverPara>();
		mover.alvo = Jogo.Objeto("alvo").transform;
		mover.alvo.position = new Vector3(1, 2, 3);
		Assert.Equal(mover.alvo.position, Ativo(mover).transform.position);
		Host.Step(50);
		// intensidade is in degrees per second: 50 steps make 1 s, which gives about 90 about Y.
		Assert.InRange(rodar.transform.eulerAngles.y, 89.9f, 90.1f);
		var som = Novo<TocarSom>();
		som.gameObject.AddComponent<AudioSource>();
		Assert.True(Ativo(som).audio.isPlaying);
		// TocarSom plays on activation and then switches itself off.
		Assert.False(som.enabled);
	}

	[Fact]
	public void AnimacaoEmLoopMostraOPrimeiroQuadroPeloTempoTodo (){
		var anima = Animacao(true);
		Host.Step(8, 0.03f);
		// With looping on, the index stays 0 past the 0.2 s that the two frames take.
		Assert.Equal(0, anima.indice);
		Host.Step(1, 0.03f);
		Assert.Equal(0, anima.indice);
	}
}
