/*
 * Satisfies the renderer factory interface with no maps: every request returns null, and Disable
 * and Enable do nothing.
 */
using System.Xml.Serialization;
using Maler;

namespace AutoGRAPH.Extensions
{
	/// <summary>
	/// Фабрика рендеров для векторных карт
	/// </summary>
	public sealed class VectorRenderFactoryStub : IVectorRenderFactory
	{


		public IVectorMap GetRenderer(string fileName)
		{
			return null;
		}


		public void Disable(string fileName)
		{
		}

		public void Enable(string fileName)
		{
		}
	}
}
