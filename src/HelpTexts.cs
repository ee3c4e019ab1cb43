/*
 * Holds eight fixed Turkish help strings in public fields, all filled by the constructor; nothing
 * else in the class reads or changes them.
 */
using System;

namespace Norvavan.Tracking
{
    public class HelpTexts
    {
        public String helpTreeViewFolders;
        public String helpDataGridViewFolders;
        public String helpTreeViewHosts;
        public String helpRadioButtonGeneralReport;
        public String helpRadioButtonPrivateReport;
        public String helpRadioButton3TimeReport;
        public String helpButtonSelectTo;
        public String helpButtonSelectFrom;
    
        
        /// <summary>
        /// Every field is assigned here, so none is null after construction. The fields stay
        /// writable, so callers can replace a text later.
        /// </summary>
        public HelpTexts()
        {
            // The pieces join into one string, where each "\n" starts a new line. Pieces ending in
            // "\n " start the next line with a space, and the last piece has no trailing break.
            helpTreeViewFolders = "Folders 'a sağ tık yaptığınız zaman eklemek istediğiniz şebekeyi seçebilirsiniz, \n"  +
                                     "Kopyalama yapabilir,\n" +
                                     "Eklenen şebekeyi direk yapıştırabilirsiniz.\n "+
                
                                     "Folders 'a çift tık yapıldığında SD Card Kart özelliğine göre data kayıtlarınıza ulaşılabilmektedir.\n"+
                
                                     "Gerilim Akım Ekranı Açılır.\n" +
                                     "30 DK- Değer Tablosu \n " +
                                     "2 Saatlik Değer Tablosu \n " +
                                     "Rekorde veri girilebilmektedir";
           
            // Three items, each starting with "-" and spanning two lines. The blank lines and the
            // lone semicolon below are only source layout and add nothing to the string.
            helpDataGridViewFolders = "-Gride değil olmasını istediğiniz bölümü silerseniz\n"+
                                      "bütün kayıtlarınızı kaybedersiniz.\n" +

                                     "-Grid'de ürünlemeyi tıkladığınız zaman\n"+
                                     "Kontolör değerlerine bakabilirsiniz.\n" +

                                     "-Grid'de data'ları tıkladığınız zaman\n "+
                                     "Seçilen şebekeye ait eleman 'larını otomatik olarak\n " +
                                     "Tree içersinde seçer."

                
                                     ;
            
            
            // Two-line text, with the break between the pieces rather than at the end.
            helpTreeViewHosts = "Host Tıklayınca\n" +
                                "Seçili şebekeyi ve ona bağlı elemanları görebilirsiniz";
            
            helpRadioButtonGeneralReport = "En üstteki bütün kayıt sonunu raporlayarak\n" +
                                           "Rapor çektirecektir.";
            
            // Four lines, where the third ends in "\n ", so the fourth begins with a space.
            helpRadioButtonPrivateReport = "Listede selected yapılmamış kayıtlar arasından\n"+
                                            "olmasını istediğiniz arıttırdıktan sonra\n" +
                                            "Rapor istediğinizde seçtiğiniz aralıklara göre\n " +
                                            "Rapor ekranı gelecektir";


            // Three lines, ending without a break.
            helpRadioButton3TimeReport = "Burada bütün kayıtlar içerisinden seçtiğiniz aralıklar arasını\n" +
                                         "2 saatlik yada 30 dakikalık değer tablosuna göre\n"+
                                         "Yazdıracaktır.";
           

            
            // Single-line texts with no break.
            helpButtonSelectTo = "Tabloda listelenen son tarihi gösterir.";
            helpButtonSelectFrom = "Tabloda listelenen ilk tarihi gösterir.";

        }




    }
}
