using System.Collections.Generic;

namespace elmeTia.Controls.BaseForms.Interface
{
    /// <summary>
    /// Widok, który pokazuje listę elementów.
    /// </summary>
    public interface I_BaseList<T>
    {
        List<T> DataSource { set; }
    }
}
