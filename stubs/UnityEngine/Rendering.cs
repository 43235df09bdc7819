// Stand-in of Unity's engine: renderers, materials, lights, line renderers, text meshes and textures, kept as values and never drawn.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;

		public Material(string name)
		{
			this.name = name;
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		[SerializeField] Material[] m_Materials = new Material[0];
		Material own;

		public Material sharedMaterial
		{
			get => m_Materials.Length > 0 ? m_Materials[0] : null;
			set
			{
				if (m_Materials.Length == 0)
					m_Materials = new Material[1];
				m_Materials[0] = value;
			}
		}

		// Like Unity, the first read gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				Material m = sharedMaterial;
				if (m != null && !ReferenceEquals(m, own))
					sharedMaterial = own = new Material(m) { name = m.name + " (Instance)" };
				return sharedMaterial;
			}
			set => sharedMaterial = value;
		}

		public Material[] materials
		{
			get => (Material[])m_Materials.Clone();
			set => m_Materials = (Material[])value.Clone();
		}

		public Bounds bounds => new Bounds(transform.position, Physics.Abs(transform.lossyScale));
	}

	public class MeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		[SerializeField] Vector3[] m_Positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position) => m_Positions[index] = position;

		public Vector3 GetPosition(int index) => m_Positions[index];
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Texture : Object
	{
		public Texture(string name)
		{
			this.name = name;
		}
	}
}
