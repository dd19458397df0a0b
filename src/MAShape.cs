using OpenTK;

namespace ValreNex
{
    /// <summary>
    /// This class contains generic shape class with only one useful property and that is Transf - transformation Matrix.
    /// Every shape that we wan to create in 3D height coverage using some of this libraries needs to have transformation matrix
    /// </summary>
    public abstract class MAShape
    {
        /// <summary>
        /// Nothing in these shapes applies this matrix when drawing; callers must load or multiply
        /// it into the OpenGL matrix stack themselves before calling Draw.
        /// </summary>
        protected Matrix4d transf;  //transformation matrix 

        public Matrix4d Transf
        {
            get { return transf; }
            set { transf = value; }
        }

        /// <summary>
        /// Virtual draw function that gets overrided in inherited objects
        /// </summary>
        public virtual void Draw()
        {

        }
    }
}
