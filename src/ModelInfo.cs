using System;
using System.Data;

namespace Norvavan.Tracking
{
    /// <summary>
    /// The device model as Builder.ModelFinder settles it: product code and the program version
    /// the program works with for it (256 for the generic model).
    /// </summary>
    public class ModelInfo
    {
        private int _productCode;
        private int _programVersion;

        public int ProductCode
        {
            get { return _productCode; }
        }

        public int ProgramVersion
        {
            get { return _programVersion; }
        }

        public ModelInfo(int productCode, int programVersion)
        {
            _productCode = productCode;
            _programVersion = programVersion;
        }
    }
}
