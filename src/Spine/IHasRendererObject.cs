/*
 * Contract for objects that carry an untyped renderer-specific object.
 */
namespace Spine {
	public interface IHasRendererObject {
		object RendererObject { get; set; }
	}
}
