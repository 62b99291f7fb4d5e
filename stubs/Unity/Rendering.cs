// Stand-in for Unity's Universal Render Pipeline package (not the package): the 2D light and the
// post-processing volume keep their values; nothing is rendered.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Rendering
{
    public class Volume : Behaviour
    {
        public VolumeProfile profile;
    }

    public class VolumeProfile : ScriptableObject
    {
        public List<VolumeComponent> components = new List<VolumeComponent>();
    }

    public class VolumeComponent : ScriptableObject
    {
        /// <summary>Its VolumeParameter fields, in declaration order.</summary>
        public ReadOnlyCollection<VolumeParameter> parameters => GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
            .Where(f => typeof(VolumeParameter).IsAssignableFrom(f.FieldType)).Select(f => (VolumeParameter)f.GetValue(this)).ToList().AsReadOnly();
    }

    public abstract class VolumeParameter
    {
        public abstract void SetValue(VolumeParameter parameter);
    }

    public class VolumeParameter<T> : VolumeParameter
    {
        /// <summary>
        /// The value is a plain field with no override flag. Unity's VolumeParameter also carries
        /// overrideState, which decides whether the value is blended.
        /// </summary>
        public T value;
        public VolumeParameter(T value) { this.value = value; }
        public override void SetValue(VolumeParameter parameter) => value = ((VolumeParameter<T>)parameter).value;
    }

    public class FloatParameter : VolumeParameter<float>
    {
        public FloatParameter(float value) : base(value) { }
    }

    public class ColorParameter : VolumeParameter<Color>
    {
        public ColorParameter(Color value) : base(value) { }
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class Bloom : VolumeComponent
    {
        public FloatParameter threshold = new FloatParameter(0.9f);
        public FloatParameter intensity = new FloatParameter(0);
        public FloatParameter scatter = new FloatParameter(0.7f);
        public FloatParameter clamp = new FloatParameter(65472);
        public ColorParameter tint = new ColorParameter(Color.white);
    }
}

namespace UnityEngine.Experimental.Rendering.Universal
{
    public class Light2D : Behaviour
    {
        public float intensity = 1;
    }
}
