/*
 * Handles the shipping form's buttons: deleting one line, deleting a whole document with its
 * linked records, saving, and texting the customer after a save. Deleting a line removes the row
 * by its ID. It may also take the deleted quantity back off the linked order line in the
 * commercial system's period table. It then saves, relists, and can open the parcel screen. That
 * path relies on fields set elsewhere on the form: the selected row ID, its linked order line ID,
 * the quantity and the stock code. Deleting a document picks its tables from the document type and
 * the purchase/sale type, logs the deletion and closes the form. Saving runs the local save first,
 * then the commercial-system save, then the optional SMS.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


	namespace Norvelia
    {
        public partial class frmSiparisSevk : Form
        {
            #region Değişkenler
            #endregion

            private void btnSatirSil_Click(object sender, EventArgs e)
            {
                // Button2 makes Cancel the default, so pressing Enter on the prompt does not
                // delete.
                DialogResult dr = MessageBox.Show("Silmek İstediğinizden emin misiniz?", "DİKKAT", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                // The result is compared by its enum name, so only OK passes and Cancel or closing
                // the box does nothing.
                if (dr.ToString() == "OK")
                {
                    // The flag stays true through the delete, save and relisting, and is cleared
                    // only at the end of this branch.
                    silButonunaBastimi = true;
                    clsDiger.sqlCalistir("DELETE FROM " + gelenTabloDetay + " WHERE ID=" + secilenSatirID, false);
                    // The order line's shipped amount holds this line only once the document has
                    // been passed on to the commercial system.
                    if (secilenBagliSiparisID > 0 && mob.evrakMasterLogodaVarmiFatura(txtEvrakSeri.Text + txtEvrakSira.Text) > 0)
                    {
                        // The amount is formatted with the invariant culture, so the decimal
                        // separator is always a dot whatever the machine culture; 2,5 becomes
                        // "2.5". The table name joins the company prefix, the period prefix and
                        // ORFLINE. Subtracting the amount undoes the quantity this line had added.
                        LogoOnlineDB.sqlCalistir("UPDATE " + frmGiris.sirketDonemi + frmGiris.calismaDonemi + "ORFLINE SET SHIPPEDAMOUNT=SHIPPEDAMOUNT-(" + Convert.ToString(secilenMiktar, System.Globalization.CultureInfo.InvariantCulture) + ") WHERE LOGICALREF=" + secilenBagliSiparisID, false);
                    }
                    // The save runs after the deletes, so the stored document no longer includes
                    // the line before both lists are reloaded, the main one with its "KALAN" view.
                    evrakKaydet();
                    satirlariListele();
                    siparisiListeleAnaEkran("KALAN");

                    // With parcel tracking on, the user is told the deleted amount. The parcel
                    // form's static fields are then filled before the form is created and shown
                    // modally. The delete amount is set to 0 and the deleted quantity is passed as
                    // the update amount.
                    if (frmGiris.koliTakipVarmi)
                    {
                        MessageBox.Show("Koli İçeriğinden de Değiştirmelisiniz!!!\nKoli İçerik Ekranı Açılacaktır.\nSilinen Miktar :" + secilenMiktar + "\nStok Kodu:" + secilenStokKodu + "\nSeçilen Ürün:" + secilenStokAdi);
                        frmKoliDetay.secilenSilmeMiktari = 0;
                        frmKoliDetay.secilenGuncellemeMiktari = secilenMiktar;
                        frmKoliDetay.gelenEvrakSeri = txtEvrakSeri.Text;
                        frmKoliDetay.gelenEvrakSira = txtEvrakSira.Text;
                        frmKoliDetay.gelenGirisCikisTipi = girisCikisTipi;
                        frmKoliDetay.gelenEvrakTipi = evrakTipimiz;
                        frmKoliDetay.gelenNormalIade = normalIade;
                        frmKoliDetay.gelenIrsaliyeSeri = siparisSerisi;
                        frmKoliDetay.gelenIrsaliyeSira = siparisSirasi;
                        frmKoliDetay.gelenKoliNo = txtKoliNo.Text;
                        frmKoliDetay.gelenStokKodu = secilenStokKodu;
                        frmKoliDetay.gelenBelgeNo = txtFisNo.Text;
                        frmKoliDetay.gelenMusteriKOdu = gelenMusteriKodu;
                        frmKoliDetay.gelenTabloMaster = gelenTabloMaster;
                        frmKoliDetay frm = new frmKoliDetay();
                        frm.ShowDialog();
                    }
                    // Clearing the selection means a later click needs a freshly selected row; the
                    // edit flag is cleared here too.
                    secilenSatirID = 0;
                    secilenBagliSiparisID = 0;
                    silButonunaBastimi = false;
                    degistirButonunaBasildimi = false;
                }
            }

            private void btnSil_Click(object sender, EventArgs e)
            {
                string evrakSeri = "", evrakSira = "";
                // Single quotes are doubled so the text can sit inside SQL string literals; A'1
                // becomes A''1.
                evrakSira = txtEvrakSira.Text.Replace("'", "''");
                evrakSeri = txtEvrakSeri.Text.Replace("'", "''");
                // Only Yes proceeds; No leaves every table untouched.
                DialogResult result = MessageBox.Show("Evrak Silinecek Eminmisiniz?\nBu evrağa istinaden yapmış olduğunuz tahsilatlar da silinecektir.", "..::Uyarı::..", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (result == DialogResult.Yes)
                {
                    evrakSilYapildimi = true;
                    // The notes table name is built from the document type, so FATURA gives
                    // FATURAACIKLAMALARI.
                    clsFaturaTek.sqlCalistir("DELETE FROM " + evrakTipimiz + "ACIKLAMALARI WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRA='" + evrakSira + "' AND TIPI='" + evrakTipimiz + "'", false);
                    // This fixed size-movement table is filtered by the form's girisCikisTipi,
                    // unlike the detail-named one further down, which uses the derived direction.
                    clsFaturaTek.sqlCalistir("DELETE FROM STOKHAR_BEDEN_HAREKETLERI WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRA='" + evrakSira + "' AND GIRISCIKISTIPI='" + girisCikisTipi + "' AND EVRAKTIPI='" + evrakTipimiz + "' AND NORMALIADE='" + normalIade + "'", false);

                    if (evrakTipimiz == clsNorveliaEnum.EvrakTipleri.FATURA.ToString())
                    {
                        // For invoices, collections recorded under the same series and number go
                        // first, as the prompt warns.
                        clsFaturaTek.sqlCalistir("DELETE FROM CARIHAREKETLER WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRANO='" + evrakSira + "' AND EVRAKTIPI='TAHSILAT'", false);
                        clsFaturaTek.sqlCalistir("DELETE FROM " + gelenTabloMaster + " WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRA='" + evrakSira + "' AND TIPI='" + alisSatisTipi + "' AND EVRAKTIPI='" + evrakTipimiz + "' AND NORMALIADE='" + normalIade + "'", false);
                        // Replacing FATURA with IRSALIYE reaches the matching dispatch table, e.g.
                        // FATURAMASTER becomes IRSALIYEMASTER; this row matches on the invoice's
                        // own series and number.
                        clsFaturaTek.sqlCalistir("DELETE FROM " + gelenTabloMaster.Replace("FATURA", "IRSALIYE") + " WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRA='" + evrakSira + "' AND TIPI='" + alisSatisTipi + "' AND EVRAKTIPI='" + evrakTipimiz + "' AND NORMALIADE='" + normalIade + "'", false);
                        // This also removes dispatch notes whose IRSALIYESERI and IRSALIYENO point
                        // at this invoice.
                        clsFaturaTek.sqlCalistir("DELETE FROM " + gelenTabloMaster.Replace("FATURA", "IRSALIYE") + " WHERE IRSALIYESERI='" + evrakSeri + "' AND IRSALIYENO='" + evrakSira + "' AND TIPI='" + alisSatisTipi + "' AND EVRAKTIPI='IRSALIYE' AND NORMALIADE='" + normalIade + "'", false);
                        clsFaturaTek.sqlCalistir("DELETE FROM " + gelenTabloDetay + " WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRA='" + evrakSira + "' AND TIPI='" + alisSatisTipi + "' AND EVRAKTIPI='" + evrakTipimiz + "' AND NORMALIADE='" + normalIade + "'", false);
                        // The account-movement table suffix is the master name minus FATURAMASTER;
                        // a master named FATURAMASTER leaves plain CARIHAREKETLER. Sales remove
                        // movement type B and purchases type A.
                        if (alisSatisTipi == clsNorveliaEnum.AlisSatisTipileri.SATIS.ToString())
                            clsFaturaTek.sqlCalistir("DELETE FROM CARIHAREKETLER" + gelenTabloMaster.Replace("FATURAMASTER", "") + " WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRANO='" + evrakSira + "' AND HAREKETTURU='B' AND EVRAKTIPI='" + evrakTipimiz + "' AND NORMALIADE='" + normalIade + "'", false);
                        else
                            clsFaturaTek.sqlCalistir("DELETE FROM CARIHAREKETLER" + gelenTabloMaster.Replace("FATURAMASTER", "") + " WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRANO='" + evrakSira + "' AND HAREKETTURU='A' AND EVRAKTIPI='" + evrakTipimiz + "' AND NORMALIADE='" + normalIade + "'", false);
                    }
                    else if (evrakTipimiz == "SIPARIS")
                    {
                        // Orders, dispatch notes and quotes only have their master and detail rows
                        // removed here; any other type skips this chain.
                        clsFaturaTek.sqlCalistir("DELETE FROM " + gelenTabloMaster + " WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRA='" + evrakSira + "' AND TIPI='" + alisSatisTipi + "' AND EVRAKTIPI='" + evrakTipimiz + "' AND NORMALIADE='" + normalIade + "'", false);
                        clsFaturaTek.sqlCalistir("DELETE FROM " + gelenTabloDetay + " WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRA='" + evrakSira + "' AND TIPI='" + alisSatisTipi + "' AND EVRAKTIPI='" + evrakTipimiz + "' AND NORMALIADE='" + normalIade + "'", false);
                    }
                    else if (evrakTipimiz == "IRSALIYE")
                    {
                        clsFaturaTek.sqlCalistir("DELETE FROM " + gelenTabloMaster + " WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRA='" + evrakSira + "' AND TIPI='" + alisSatisTipi + "' AND EVRAKTIPI='" + evrakTipimiz + "' AND NORMALIADE='" + normalIade + "'", false);
                        clsFaturaTek.sqlCalistir("DELETE FROM " + gelenTabloDetay + " WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRA='" + evrakSira + "' AND TIPI='" + alisSatisTipi + "' AND EVRAKTIPI='" + evrakTipimiz + "' AND NORMALIADE='" + normalIade + "'", false);
                    }
                    else if (evrakTipimiz == "TEKLIF")
                    {
                        clsFaturaTek.sqlCalistir("DELETE FROM " + gelenTabloMaster + " WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRA='" + evrakSira + "' AND TIPI='" + alisSatisTipi + "' AND EVRAKTIPI='" + evrakTipimiz + "' AND NORMALIADE='" + normalIade + "'", false);
                        clsFaturaTek.sqlCalistir("DELETE FROM " + gelenTabloDetay + " WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRA='" + evrakSira + "' AND TIPI='" + alisSatisTipi + "' AND EVRAKTIPI='" + evrakTipimiz + "' AND NORMALIADE='" + normalIade + "'", false);
                    }
                    // The direction comes from the purchase/sale type: ALIS gives GIRIS, and any
                    // other value gives CIKIS.
                    string x = "";
                    if (alisSatisTipi == clsNorveliaEnum.AlisSatisTipileri.ALIS.ToString())
                        x = "GIRIS";
                    else
                        x = "CIKIS";

                    // This size-movement table's name is the detail table name plus
                    // _BEDEN_HAREKETLERI.
                    clsFaturaTek.sqlCalistir("DELETE FROM " + gelenTabloDetay + "_BEDEN_HAREKETLERI WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRA='" + evrakSira + "' AND GIRISCIKISTIPI='" + x + "' AND EVRAKTIPI='" + evrakTipimiz + "' AND NORMALIADE='" + normalIade + "'", false);
                    clsFaturaTek.sqlCalistir("DELETE FROM EVRAKBAGLAMA WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRA='" + evrakSira + "' AND EVRAKTIPI='" + evrakTipimiz + "' AND NORMALIADE='" + normalIade + "'", false);
                    // The log text joins series, number, type and return flag with hyphens, then
                    // adds the customer, computer name and user code.
                    clsDiger.kayitKaydet(evrakSeri + "-" + evrakSira + "-" + evrakTipimiz + "-" + normalIade + " " + gelenMusteriKodu + " . Kayıt Silindi. " + frmGiris.bilgisayarAdi + " " + frmGiris.kullaniciKodu, evrakTipimiz);

                    // Parcel rows are matched with the same derived direction as the size
                    // movements.
                    clsFaturaTek.sqlCalistir("DELETE FROM KOLI_DETAY WHERE EVRAKSERI='" + evrakSeri + "' AND EVRAKSIRA='" + evrakSira + "' AND GIRISCIKISTIPI='" + x + "' AND EVRAKTIPI='" + evrakTipimiz + "' AND NORMALIADE='" + normalIade + "'", false);
                    // The form closes because the document it showed no longer exists.
                    Close();
                }
            }

            private void btnKaydet_Click(object sender, EventArgs e)
            {
            // The button is disabled so a second click cannot start another save while this one
            // runs. If a step throws, it stays disabled.
            btnKaydet.Enabled = false;
            evrakKaydet();
            // The commercial-system handler is called directly with the same arguments, so it runs
            // only after the local save.
            btnLogoKaydet_Click(sender, e);
            evrakKaydedildimi = true;
            // The SMS uses the order series and number fields, not the document text boxes.
            if (frmGiris.smsAktif)
                irsaliyeEmailSMSGonder(gelenMusteriKodu, siparisSerisi, siparisSirasi);

            // The green colour marks a completed save.
            btnKaydet.BackColor = System.Drawing.Color.MediumSeaGreen;
            btnKaydet.Enabled = true;
        }

            public static void irsaliyeEmailSMSGonder(string musteriKodu, string evrakSeri, string evrakSira)
            {
                clsDiger diger = new Norvelia.clsDiger();
                clsMusteri musteri = new Norvelia.clsMusteri();
                if (clsDiger.parametrelerimizOku("IRSALIYESMS") == "1" || clsDiger.parametrelerimizOku("FATURASMS") == "1")
                {
                    string gsm = musteri.musteriKolonOku("GSM", musteriKodu).Trim();
                    // Separators are stripped, so "(0532) 123-45.67" becomes "05321234567", which
                    // has 11 characters.
                    gsm = gsm.Replace(" ", "").Replace("-", "").Replace(".", "").Replace(",", "").Replace(")", "").Replace("(", "");
                    // The number must be non-empty, start with 05 or 5, and have 10 or 11
                    // characters; otherwise no message is sent.
                    if (gsm != "")
                        if (gsm.Substring(0, 2) == "05" || gsm.Substring(0, 1) == "5")
                            if (gsm.Length == 11 || gsm.Length == 10)
                            {
                                // An 11-character number loses its leading 0, so "05321234567"
                                // becomes "5321234567"; the sender always gets 10 digits.
                                if (gsm.Length == 11)
                                    gsm = gsm.Substring(1, 10);

                                string smsAdi = frmGiris.smsTipi;
                                string clsirsaliyeMesaji = clsDiger.parametrelerimizOku("FATURAMESAJSMS").Replace("@unvan", musteri.MusteriUnvani(musteriKodu));
                                clsirsaliyeMesaji = clsirsaliyeMesaji.Replace("@evrakSeri", evrakSeri);
                                clsirsaliyeMesaji = clsirsaliyeMesaji.Replace("@evrakSira", evrakSira);
                                // Today's date is written as day-month-four-digit-year separated
                                // by hyphens.
                                string tarih = String.Format("{0:dd-MM-yyyy}", DateTime.Today);
                                clsirsaliyeMesaji = clsirsaliyeMesaji.Replace("@tarih", tarih);
                                // The account name, password and sender name come from static
                                // fields on the login form.
                                jetSMS.smsGonder(frmGiris.smsKullaniciAdi, frmGiris.smsSifre, frmGiris.smsGonderen, gsm, clsirsaliyeMesaji);
                            }
                }

            }
        }
    }
