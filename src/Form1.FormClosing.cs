/*
 * Copies the current state of the main form's input controls, and of several helper form objects,
 * into the application's user settings while the form is closing, then writes them out with one
 * Save call at the very end. Text fields are stored as strings, mostly trimmed. Numeric fields are
 * parsed with double.Parse or int.Parse, each inside its own try block, so a malformed box leaves
 * only its own setting at the value it had when loaded, and the other settings are still stored.
 * Check boxes and radio groups become booleans or small integer codes. Apart from refilling the
 * ephemeris boxes, the handler only reads the form and writes Settings.Default.
 */
using System;
using System.Windows.Forms;
using System.Resources;
namespace dalsavan
{
    public partial class Form1 : Form {
        /// <summary>
        /// The handler never touches e.Cancel, so it never vetoes the close. Its only job is to
        /// gather values, and sender and e are otherwise unused. Every assignment to
        /// Settings.Default stays in memory until the Save call on the last line, so the order of
        /// the blocks below does not matter for what ends up stored.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Trim strips leading and trailing whitespace, so a box holding "  work  " is stored
            // as "work". A box that is blank or all spaces is stored as an empty string; it is not
            // skipped, so it overwrites whatever path was saved before.
            dalsavan.Properties.Settings.Default.working_path = txtPath.Text.Trim();
            // String settings like this one are assigned directly, with no try block, because no
            // parsing step can fail. This is unlike the numeric settings, which are each guarded.
            dalsavan.Properties.Settings.Default.DataBase = txtDataBase.Text.Trim();
            // Only surrounding whitespace is removed; the path is stored as typed and nothing here
            // checks that it exists.
            dalsavan.Properties.Settings.Default.PathGnuplot = txtPathGnuplot.Text.Trim();
            // m_check_file_exist is a member of the form, not a control, so it is copied as is
            // with no conversion. Whatever value the form holds at closing time is what gets
            // stored.
            dalsavan.Properties.Settings.Default.check_file_exist = m_check_file_exist;

            // EXTINCTION
            dalsavan.Properties.Settings.Default.ExtinctionIn = txtExtinctionIn.Text.Trim();
            // The input and output names for extinction are stored as trimmed strings. The numeric
            // extinction parameters follow in separate guarded parses.
            dalsavan.Properties.Settings.Default.ExtinctionOut = txtExtinctionOut.Text.Trim();
            
            // This is the pattern used for almost every numeric setting. double.Parse throws on
            // empty text, on non-numeric text such as "abc", and on values too large for a double.
            // The empty catch discards the exception, so the setting keeps the value it was loaded
            // with, and Save later writes that unchanged value back. A valid entry such as "0.25"
            // replaces the old value.
            try
            { dalsavan.Properties.Settings.Default.ExtinctionEbv = double.Parse(txtExtinctionEBV.Text); }
            catch (Exception) { }
            
            // A string setting placed between numeric ones. Its position has no effect, because
            // each assignment is independent and nothing is persisted before Save.
            dalsavan.Properties.Settings.Default.ExtincNom = txtExtincNom.Text.Trim();
            // The two extinction wavelengths are parsed separately, with no check that the first
            // is below the second. A reversed pair is stored exactly as typed, and if only one
            // parses, the other keeps its earlier value.
            try
            { dalsavan.Properties.Settings.Default.ExtincLambda1 = double.Parse(txtExtincLambda1.Text); }
            catch (Exception) { }
            // This is the second bound of the wavelength pair. A failure here does not undo the
            // first bound, which may already have been updated above.
            try
            { dalsavan.Properties.Settings.Default.ExtincLambda2 = double.Parse(txtExtincLambda2.Text); }
            catch (Exception) { }
            // No range check is applied to the step, so zero or a negative number is stored as
            // typed whenever it parses.
            try
            { dalsavan.Properties.Settings.Default.ExtincPas = double.Parse(txtExtincPas.Text); }
            catch (Exception) { }
            // The height, altitude and AOD parses are independent of each other. A bad height
            // entry does not stop the altitude and AOD from being saved, and the reverse is also
            // true.
            try
            { dalsavan.Properties.Settings.Default.ExtincHauteur = double.Parse(txtExtincHauteur.Text); }
            catch (Exception) { }
            // The altitude is stored as a double as typed. Its units are not checked or converted
            // here.
            try
            { dalsavan.Properties.Settings.Default.ExtincAltitude = double.Parse(txtExtincAltitude.Text); }
            catch (Exception) { }
            // The AOD value parses in the same keep-on-failure way; an empty box leaves the stored
            // AOD unchanged.
            try
            { dalsavan.Properties.Settings.Default.ExtincAOD = double.Parse(txtExtincAOD.Text); }
            catch (Exception) { }

            // REFRACTION
            try
            { dalsavan.Properties.Settings.Default.RefracHauteur = double.Parse(txtRefracHauteur.Text); }
            catch (Exception) { }
            // double.Parse follows the current culture. Under a culture whose decimal separator is
            // a comma, "12,5" is read as 12.5, while "12.5" can fail and be silently dropped,
            // keeping the previous temperature.
            try
            { dalsavan.Properties.Settings.Default.RefracTemperature = double.Parse(txtRefracTemperature.Text); }
            catch (Exception) { }
            // The pressure is parsed as a double with no range check, so any finite number that
            // parses is stored.
            try
            { dalsavan.Properties.Settings.Default.RefracPression = double.Parse(txtRefracPression.Text); }
            catch (Exception) { }
            // Humidity is not clamped, so a value outside any physical range is stored if it
            // parses.
            try
            { dalsavan.Properties.Settings.Default.RefracHumidite = double.Parse(txtRefracHumidite.Text); }
            catch (Exception) { }
            // The focal length is parsed independently of the other refraction fields.
            try
            { dalsavan.Properties.Settings.Default.RefracFocale = double.Parse(txtRefracFocale.Text); }
            catch (Exception) { }
            // The refraction wavelength pair works like the extinction pair: two separate parses
            // with no ordering check between them.
            try
            { dalsavan.Properties.Settings.Default.RefracLambda1 = double.Parse(txtRefracLambda1.Text); }
            catch (Exception) { }
            // This is the upper wavelength for refraction; if it fails, the lower bound above may
            // still have changed.
            try
            { dalsavan.Properties.Settings.Default.RefracLambda2 = double.Parse(txtRefracLambda2.Text); }
            catch (Exception) { }
            // The slit value is the last refraction field and follows the same parse-or-keep rule.
            try
            { dalsavan.Properties.Settings.Default.RefracFente = double.Parse(txtRefracFente.Text); }
            catch (Exception) { }

            // GENERATION LINEARISATION
            dalsavan.Properties.Settings.Default.gen_lin = txtGenLin2.Text.Trim();
            // int.Parse accepts surrounding spaces, so " 12 " becomes 12. It rejects "3.5", "12a"
            // and numbers beyond the int range, and in each of those cases the stored count stays
            // as it was.
            try
            { dalsavan.Properties.Settings.Default.nb_lin = int.Parse(txtNbLin2.Text); }
            catch (Exception) { }
            // The output name for the linearisation generation is trimmed and stored
            // unconditionally.
            dalsavan.Properties.Settings.Default.out_lin = txtOutLin2.Text.Trim();
            // The two corner points (x1, y1) and (x2, y2) are four separate integer parses.
            // Nothing checks that x1 is below x2 or y1 below y2, so a reversed box is stored as
            // entered.
            try
            { dalsavan.Properties.Settings.Default.x1_lin = int.Parse(txtX1Lin2.Text); }
            catch (Exception) { }
            // This is the y coordinate of the first corner; it has the same integer rules as x1.
            try
            { dalsavan.Properties.Settings.Default.y1_lin = int.Parse(txtY1Lin2.Text); }
            catch (Exception) { }
            // This is the x coordinate of the second corner, stored independently of the first.
            try
            { dalsavan.Properties.Settings.Default.x2_lin = int.Parse(txtX2Lin2.Text); }
            catch (Exception) { }
            // The last corner coordinate. If it fails, the other three may already hold new
            // values, so the stored rectangle can mix old and new numbers.
            try
            { dalsavan.Properties.Settings.Default.y2_lin = int.Parse(txtY2Lin2.Text); }
            catch (Exception) { }

            // EQUATION DE CORRECTION DU PROFIL
            dalsavan.Properties.Settings.Default.gen_correct_lin = txtGenCorrectLin.Text.Trim();
            // The count for the correction generation is an integer. A fractional entry is
            // rejected, not rounded.
            try
            { dalsavan.Properties.Settings.Default.nb_correct_lin = int.Parse(txtNbCorrectLin.Text); }
            catch (Exception) { }
            // The output name is stored as a trimmed string even if the count above failed to
            // parse.
            dalsavan.Properties.Settings.Default.out_correct_lin = txtOutCorrectLin.Text.Trim();
            // The five polynomial coefficients a0 to a4 are parsed one by one. If, for example,
            // only a2 is malformed, a0, a1, a3 and a4 take their new values while a2 keeps its old
            // one, so the stored polynomial can be a mix of two edits.
            try
            { dalsavan.Properties.Settings.Default.a0_correct_lin = double.Parse(txtA0CorrectLin.Text); }
            catch (Exception) { }
            // The second coefficient is stored as a double exactly as parsed. Scientific notation
            // such as "1e-5" is accepted by the default float style.
            try
            { dalsavan.Properties.Settings.Default.a1_correct_lin = double.Parse(txtA1CorrectLin.Text); }
            catch (Exception) { }
            // The third coefficient has the same independent parse; a blank box keeps the previous
            // a2.
            try
            { dalsavan.Properties.Settings.Default.a2_correct_lin = double.Parse(txtA2CorrectLin.Text); }
            catch (Exception) { }
            // The fourth coefficient is independent of the others.
            try
            { dalsavan.Properties.Settings.Default.a3_correct_lin = double.Parse(txtA3CorrectLin.Text); }
            catch (Exception) { }
            // This is the highest-order coefficient of the correction set. Its failure does not
            // affect the four already stored.
            try
            { dalsavan.Properties.Settings.Default.a4_correct_lin = double.Parse(txtA4CorrectLin.Text); }
            catch (Exception) { }

            // LINEARISATION
            dalsavan.Properties.Settings.Default.LinIn = txtLinIn2.Text.Trim();
            // The text box names here carry a trailing 2 that the setting names lack, so the
            // mapping is by position: txtLinOut2 feeds LinOut.
            dalsavan.Properties.Settings.Default.LinOut = txtLinOut2.Text.Trim();
            // The same positional mapping applies to the coefficients: txtLinA02 feeds LinA0,
            // txtLinA12 feeds LinA1, and so on up to txtLinA42 feeding LinA4. Each is parsed and
            // guarded separately.
            try
            { dalsavan.Properties.Settings.Default.LinA0 = double.Parse(txtLinA02.Text); }
            catch (Exception) { }
            // The mapping is txtLinA12 to LinA1.
            try
            { dalsavan.Properties.Settings.Default.LinA1 = double.Parse(txtLinA12.Text); }
            catch (Exception) { }
            // The mapping is txtLinA22 to LinA2.
            try
            { dalsavan.Properties.Settings.Default.LinA2 = double.Parse(txtLinA22.Text); }
            catch (Exception) { }
            // The mapping is txtLinA32 to LinA3.
            try
            { dalsavan.Properties.Settings.Default.LinA3 = double.Parse(txtLinA32.Text); }
            catch (Exception) { }
            // The mapping is txtLinA42 to LinA4, the last coefficient of this set.
            try
            { dalsavan.Properties.Settings.Default.LinA4 = double.Parse(txtLinA42.Text); }
            catch (Exception) { }

            // Correlation
            dalsavan.Properties.Settings.Default.RVCorrelInput = txtCorrelInput.Text.Trim();
            // The input and reference names for correlation are trimmed strings, so blank boxes
            // store empty strings.
            dalsavan.Properties.Settings.Default.RVCorrelRef = txtCorrelRef.Text.Trim();
            // The value from txtCorrelWCCF is stored as a double; a non-numeric entry keeps the
            // earlier value.
            try
            { dalsavan.Properties.Settings.Default.RVCorrelWCCF = double.Parse(txtCorrelWCCF.Text); }
            catch (Exception) { }
            // The correlation step is parsed without a sign or zero check.
            try
            { dalsavan.Properties.Settings.Default.RVCorrelStep = double.Parse(txtCorrelStep.Text); }
            catch (Exception) { }
            // The two velocity bounds Vh1 and Vh2 are separate parses with no check that Vh1 is
            // below Vh2.
            try 
            { dalsavan.Properties.Settings.Default.RVCorrelVh1 = double.Parse(txtCorrelVh1.Text); }
            catch (Exception) { }
            // This is the second velocity bound; if it fails, only it keeps its old value.
            try
            { dalsavan.Properties.Settings.Default.RVCorrelVh2 = double.Parse(txtCorrelVh2.Text); }
            catch (Exception) { }

            // Period
            dalsavan.Properties.Settings.Default.PERIOD_File = txtPeriodFile.Text.Trim();
            // The maximum is parsed before the minimum. Because the order of assignments has no
            // effect, the only consequence is that either one can fail alone. Min is not checked
            // to be below max.
            try
            { dalsavan.Properties.Settings.Default.PERIOD_Max = double.Parse(txtPeriodMax.Text); }
            catch (Exception) { }
            // The minimum period is guarded on its own.
            try
            { dalsavan.Properties.Settings.Default.PERIOD_Min = double.Parse(txtPeriodMin.Text); }
            catch (Exception) { }
            // The period step is stored as parsed; zero or a negative step is accepted here.
            try
            { dalsavan.Properties.Settings.Default.PERIOD_Step = double.Parse(txtPeriodStep.Text); }
            catch (Exception) { }

            // Phase
            dalsavan.Properties.Settings.Default.PHASE_In = txtPhaseIn.Text.Trim();
            // The phase reference epoch is parsed as a double. Large values such as "2450000.5"
            // fit easily in a double's precision.
            try
            { dalsavan.Properties.Settings.Default.PHASE_JD0 = double.Parse(txtPhaseJD0.Text); }
            catch (Exception) { }
            // The sigma value for phase is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.PHASE_Sigma = double.Parse(txtPhaseSigma.Text); }
            catch (Exception) { }
            // The phase K value is stored as parsed.
            try
            { dalsavan.Properties.Settings.Default.PHASE_K = double.Parse(txtPhaseK.Text); }
            catch (Exception) { }
            // The phase RV value is stored as parsed; a negative value is accepted.
            try
            { dalsavan.Properties.Settings.Default.PHASE_RV = double.Parse(txtPhaseRV.Text); }
            catch (Exception) { }
            // The phase P value is the last phase field, with the same keep-on-failure rule.
            try
            { dalsavan.Properties.Settings.Default.PHASE_P = double.Parse(txtPhaseP.Text); }
            catch (Exception) { }

            // Ephem
            dalsavan.Properties.Settings.Default.EPHEM_Nom = txtEphemNom.Text.Trim();
            // The ephemeris epochs and parameters are parsed here; the matching text boxes are
            // then overwritten from the settings just below.
            try
            { dalsavan.Properties.Settings.Default.EPHEM_JD0 = double.Parse(txtEphemJD0.Text); }
            catch (Exception) { }
            // The second ephemeris date is stored independently of the first.
            try
            { dalsavan.Properties.Settings.Default.EPHEM_JD1 = double.Parse(txtEphemJD1.Text); }
            catch (Exception) { }
            // The third ephemeris date has no ordering check against the other two.
            try
            { dalsavan.Properties.Settings.Default.EPHEM_JD2 = double.Parse(txtEphemJD2.Text); }
            catch (Exception) { }
            // The ephemeris step is accepted whatever its sign.
            try
            { dalsavan.Properties.Settings.Default.EPHEM_Step = double.Parse(txtEphemStep.Text); }
            catch (Exception) { }
            // The ephemeris K value is parsed as a double.
            try
            { dalsavan.Properties.Settings.Default.EPHEM_K = double.Parse(txtEphemK.Text); }
            catch (Exception) { }
            // The ephemeris RV value is parsed as a double.
            try
            { dalsavan.Properties.Settings.Default.EPHEM_RV = double.Parse(txtEphemRV.Text); }
            catch (Exception) { }
            // The ephemeris P value is the last of the guarded ephemeris parses.
            try
            { dalsavan.Properties.Settings.Default.EPHEM_P = double.Parse(txtEphemP.Text); }
            catch (Exception) { }

            // After parsing, the seven ephemeris boxes are refilled from the settings with
            // ToString, which uses the current culture. A box that held "abc" ends up showing the
            // stored number that was kept, and a valid entry is shown in normalized form: "1.50"
            // becomes "1.5" under a culture that uses a point as the decimal separator. No other
            // section writes back to its controls.
            txtEphemJD0.Text = dalsavan.Properties.Settings.Default.EPHEM_JD0.ToString();
            // This refill depends on EPHEM_JD1 having already been updated, or kept, by the parse
            // above, so it must stay after that block.
            txtEphemJD1.Text = dalsavan.Properties.Settings.Default.EPHEM_JD1.ToString();
            // The third date is redisplayed from the setting in the same way.
            txtEphemJD2.Text = dalsavan.Properties.Settings.Default.EPHEM_JD2.ToString();
            // The step box now shows the stored step, whether the new value or the kept one.
            txtEphemStep.Text = dalsavan.Properties.Settings.Default.EPHEM_Step.ToString();
            // The K box is refreshed from its setting.
            txtEphemK.Text = dalsavan.Properties.Settings.Default.EPHEM_K.ToString();
            // The RV box is refreshed from its setting.
            txtEphemRV.Text = dalsavan.Properties.Settings.Default.EPHEM_RV.ToString();
            // The P box is refreshed last; after this, every ephemeris box matches exactly what
            // Save will persist.
            txtEphemP.Text = dalsavan.Properties.Settings.Default.EPHEM_P.ToString();

            // dispersion

            try
            { dalsavan.Properties.Settings.Default.A0ref = double.Parse(txtA0ref.Text); }
            catch (Exception) { }
            // The dispersion block holds ten independent parses: the reference coefficients A0ref
            // to A4ref, then the comparison coefficients A0comp to A4comp. Any one of them can
            // keep its old value while its neighbours change.
            try
            { dalsavan.Properties.Settings.Default.A1ref = double.Parse(txtA1ref.Text); }
            catch (Exception) { }
            // The third reference coefficient is parsed alone.
            try
            { dalsavan.Properties.Settings.Default.A2ref = double.Parse(txtA2ref.Text); }
            catch (Exception) { }
            // The fourth reference coefficient is parsed alone.
            try
            { dalsavan.Properties.Settings.Default.A3ref = double.Parse(txtA3ref.Text); }
            catch (Exception) { }
            // This is the last reference coefficient; the comparison set follows.
            try
            { dalsavan.Properties.Settings.Default.A4ref = double.Parse(txtA4ref.Text); }
            catch (Exception) { }
            // The comparison coefficients are read from their own boxes, separate from the
            // reference ones above. Nothing copies or compares the two sets here.
            try
            { dalsavan.Properties.Settings.Default.A0comp = double.Parse(txtA0comp.Text); }
            catch (Exception) { }
            // The second comparison coefficient is parsed alone.
            try
            { dalsavan.Properties.Settings.Default.A1comp = double.Parse(txtA1comp.Text); }
            catch (Exception) { }
            // The third comparison coefficient is parsed alone.
            try
            { dalsavan.Properties.Settings.Default.A2comp = double.Parse(txtA2comp.Text); }
            catch (Exception) { }
            // The fourth comparison coefficient is parsed alone.
            try
            { dalsavan.Properties.Settings.Default.A3comp = double.Parse(txtA3comp.Text); }
            catch (Exception) { }
            // This is the last comparison coefficient.
            try
            { dalsavan.Properties.Settings.Default.A4comp = double.Parse(txtA4comp.Text); }
            catch (Exception) { }
            // The comparison step is stored as a double with no sign check.
            try
            { dalsavan.Properties.Settings.Default.CompaStep = double.Parse(txtCompaStep.Text); }
            catch (Exception) { }
            
            // Animation

            dalsavan.Properties.Settings.Default.AnimJour = txtAnimJour.Text.Trim();
            // The animation date parts are stored as trimmed strings and are not parsed. Unlike
            // the numeric settings, a non-numeric day, month or year typed here still replaces the
            // stored value.
            dalsavan.Properties.Settings.Default.AnimMois = txtAnimMois.Text.Trim();
            // The year is kept as text; "2O2O" with a letter O would be stored unchanged.
            dalsavan.Properties.Settings.Default.AnimAnnee = txtAnimAnnee.Text.Trim();
            // The animation Jd field is also text only, in contrast to AnimJD1 and AnimJD2 further
            // down, which are parsed as doubles.
            dalsavan.Properties.Settings.Default.AnimJd = txtAnimJd.Text.Trim();
            
            // Helio
            dalsavan.Properties.Settings.Default.HelioJour = txtHelioJour.Text.Trim();
            // The helio date, time and angle parts are all stored as raw trimmed strings, so no
            // range check such as month 1 to 12 is applied here.
            dalsavan.Properties.Settings.Default.HelioMois = txtHelioMois.Text.Trim();
            // The year is stored as a string.
            dalsavan.Properties.Settings.Default.HelioAnnee = txtHelioAnnee.Text.Trim();
            // The hour is stored as a string.
            dalsavan.Properties.Settings.Default.HelioHeure = txtHelioHeure.Text.Trim();
            // The minute is stored as a string.
            dalsavan.Properties.Settings.Default.HelioMinute = txtHelioMinute.Text.Trim();
            // The seconds are stored as a string and can include a fractional part as typed.
            dalsavan.Properties.Settings.Default.HelioSeconde = txtHelioSeconde.Text.Trim();
            // The degree, minute and second parts are text; the numeric longitude, latitude and
            // altitude follow as doubles.
            dalsavan.Properties.Settings.Default.HelioDeg = txtHelioDeg.Text.Trim();
            // The angle minutes are stored as text.
            dalsavan.Properties.Settings.Default.HelioMin = txtHelioMin.Text.Trim();
            // The angle seconds are stored as text.
            dalsavan.Properties.Settings.Default.HelioSec = txtHelioSec.Text.Trim();

            // d_helio is a scratch variable reused by the three blocks below. In each block the
            // setting is assigned only after Parse has returned, inside the same try, so a failed
            // parse never writes a stale d_helio value into the next setting.
            double d_helio;
            // The parse and the assignment share one try block, so both happen or neither does.
            try
            {
                // If this throws, control jumps straight to the catch and HelioLongitude keeps its
                // loaded value.
                d_helio = double.Parse(txtHelioLongitude.Text);
                // This line runs only when the parse on the previous line succeeded.
                dalsavan.Properties.Settings.Default.HelioLongitude = d_helio;
            }
            catch (Exception) { }
            
            // The latitude uses the same scratch variable; its previous content from the longitude
            // block is never read, because it is overwritten first.
            try
            {
                // The latitude is parsed into the scratch variable.
                d_helio = double.Parse(txtHelioLatitude.Text);
                // The latitude setting is reached only after a successful parse.
                dalsavan.Properties.Settings.Default.HelioLatitude = d_helio;
            }
            catch (Exception) { }
            
            // The altitude is the third and last use of d_helio.
            try
            {
                // The altitude is parsed into the scratch variable.
                d_helio = double.Parse(txtHelioAltitude.Text);
                // The altitude setting is reached only after a successful parse.
                dalsavan.Properties.Settings.Default.HelioAltitude = d_helio;
            }
            catch (Exception) { }

            // Observations
            dalsavan.Properties.Settings.Default.NameSimbad = txt_ObjetSimbad.Text.Trim();

            // Decalage
            dalsavan.Properties.Settings.Default.shift_in = txtShiftIn.Text.Trim();
            // The shift input and output names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.shift_out = txtShiftOut.Text.Trim();
            // The shift velocity is parsed as a double; a negative value is accepted.
            try
            { dalsavan.Properties.Settings.Default.shift_vitesse = double.Parse(txtShiftVitesse.Text); }
            catch (Exception) { }
            // ShiftMode is true only when radioShift_kms is checked. Any other state, including no
            // radio in the group being checked, stores false.
            if (radioShift_kms.Checked == true) dalsavan.Properties.Settings.Default.ShiftMode = true;
            else dalsavan.Properties.Settings.Default.ShiftMode = false;
            // InterpolMode is true only for the spline radio; every other state stores false.
            if (radioInterpolSpline.Checked == true) dalsavan.Properties.Settings.Default.InterpolMode = true;
            else dalsavan.Properties.Settings.Default.InterpolMode = false;
            // This mapping is inverted relative to the two above: a checked standard-sum radio
            // stores false, and anything else stores true.
            if (radioSommeStandard.Checked == true) dalsavan.Properties.Settings.Default.SommationMode = false;
            else dalsavan.Properties.Settings.Default.SommationMode = true;

            // Flat produced with time scale 1 sec.
            dalsavan.Properties.Settings.Default.gen_offset = txtGenOffset.Text.Trim();
            // The second flat generation takes its names from trimmed text boxes. The count below
            // is the only numeric field of this group.
            dalsavan.Properties.Settings.Default.gen_flat2 = txtGenFlat2.Text.Trim();
            // A failed count parse does not block the four name settings that follow.
            try
            { dalsavan.Properties.Settings.Default.nb_flat2 = int.Parse(txtNbFlat2.Text); }
            catch (Exception) { }
            // The offset name used for this flat is stored as a string.
            dalsavan.Properties.Settings.Default.offset_flat2 = txtOffsetFlat2.Text.Trim();
            // The dark name used for this flat is stored as a string.
            dalsavan.Properties.Settings.Default.dark_flat2 = txtDarkFlat2.Text.Trim();
            // txtOutFlat2 feeds the setting flat2, so the output box name and the setting name
            // differ.
            dalsavan.Properties.Settings.Default.flat2 = txtOutFlat2.Text.Trim();

            // Flat produced from horizontal lamp
            dalsavan.Properties.Settings.Default.gen_flat3 = frm_assistant_LISA2.GEN_FLAT3.Trim();
            // These values come from string properties of the second assistant form object, not
            // from controls on this form. Trim is called on them outside any try block, so they
            // must return a non-null string; otherwise the exception leaves the handler before
            // Save runs.
            dalsavan.Properties.Settings.Default.flat3 = frm_assistant_LISA2.OUT_FLAT3.Trim();

            // NB_FLAT3 is a string property that is parsed to an int here, with the usual
            // keep-on-failure rule.
            try { dalsavan.Properties.Settings.Default.nb_flat3 = int.Parse(frm_assistant_LISA2.NB_FLAT3); }
            catch (Exception) { }

            // Moyenne
            dalsavan.Properties.Settings.Default.gen_moyenne = txtGenMoyenne.Text.Trim();
            // The output name for averaging is trimmed and stored; the count is parsed next.
            dalsavan.Properties.Settings.Default.out_moyenne = txtOutMoyenne.Text.Trim();
            // The averaging count is an integer, and fractional text keeps the stored count.
            try
            { dalsavan.Properties.Settings.Default.nb_moyenne = int.Parse(txtNbMoyenne.Text); }
            catch (Exception) { }

            // These are the counterparts from the first assistant object. They are also unguarded
            // Trim calls, which need non-null strings.
            dalsavan.Properties.Settings.Default.gen_moyenne2 = frm_assistant_LISA1.GEN_MOYENNE.Trim();
            // OUT_MOYENNE is stored into out_moyenne2, the assistant's own output name, which is
            // separate from out_moyenne above.
            dalsavan.Properties.Settings.Default.out_moyenne2 = frm_assistant_LISA1.OUT_MOYENNE.Trim();

            // The assistant's averaging count arrives as a string and is parsed here.
            try
            { dalsavan.Properties.Settings.Default.nb_moyenne2 = int.Parse(frm_assistant_LISA1.NB_MOYENNE); }
            catch (Exception) { }

            // Masque

            double d;

            // d is another scratch double used for the two mask thresholds. The assignment follows
            // the parse inside the same try, so a failure writes nothing.
            try
            {
                // The high threshold is parsed into the scratch variable.
                d = double.Parse(txtSeuilHaut.Text);
                // The high threshold is stored only after a successful parse.
                dalsavan.Properties.Settings.Default.SeuilHaut = d;
            }
            catch (Exception) { }

            // The low threshold has no check that it lies below the high one.
            try
            {
                // The low threshold is parsed into the scratch variable.
                d = double.Parse(txtSeuilBas.Text);
                // The low threshold is stored only after a successful parse.
                dalsavan.Properties.Settings.Default.SeuilBas = d;
            }
            catch (Exception) { }

            // The if/else simply mirrors the check box's state into the setting.
            if (chkCoherenceNoms.Checked == true) dalsavan.Properties.Settings.Default.CoherenceNoms = true;
            else dalsavan.Properties.Settings.Default.CoherenceNoms = false;

            // AddObsName follows chkAddObserverName in the same direct way.
            if (chkAddObserverName.Checked == true) dalsavan.Properties.Settings.Default.AddObsName = true;
            else dalsavan.Properties.Settings.Default.AddObsName = false;

            // Quicklook
            dalsavan.Properties.Settings.Default.quick_entree = text_quicklook_entree.Text;
            // Unlike most paths in this handler, the quicklook names are stored without Trim, so
            // any surrounding spaces are saved as typed.
            dalsavan.Properties.Settings.Default.quick_sortie = text_quicklook_sortie.Text;
            // The quicklook dark name is stored untrimmed.
            dalsavan.Properties.Settings.Default.quick_dark = text_quicklook_dark.Text;
            // The quicklook offset name is stored untrimmed.
            dalsavan.Properties.Settings.Default.quick_offset = text_quicklook_offset.Text;
            // The quicklook response name is stored untrimmed.
            dalsavan.Properties.Settings.Default.quick_reponse = text_quicklook_reponse.Text;

            // The quicklook count is an integer; a blank box keeps the earlier count.
            try
            { dalsavan.Properties.Settings.Default.quick_nombre = int.Parse(text_quicklook_nombre.Text); }
            catch (Exception) { }

            // The pixel value is a double.
            try
            { dalsavan.Properties.Settings.Default.quick_pixel = double.Parse(text_quicklook_pixel.Text); }
            catch (Exception) { }

            // The dispersion value is a double.
            try
            { dalsavan.Properties.Settings.Default.quick_dispersion = double.Parse(text_quicklook_dispersion.Text); }
            catch (Exception) { }

            // The X and Y positions are integers, so "120.5" is rejected and the old position
            // kept.
            try
            { dalsavan.Properties.Settings.Default.quick_X = int.Parse(text_quicklook_X.Text); }
            catch (Exception) { }

            // The Y position follows the same integer rule.
            try
            { dalsavan.Properties.Settings.Default.quick_Y = int.Parse(text_quicklook_Y.Text); }
            catch (Exception) { }

            // quick_flag_nombre is true exactly when the radio_quicklook_n button is checked.
            dalsavan.Properties.Settings.Default.quick_flag_nombre = radio_quicklook_n.Checked;

            // The seven radio buttons map in order to codes 0 to 6, and the first checked one
            // wins; for example, the third button stores 2. If none is checked, no branch runs and
            // quick_modele keeps its previous code, unlike the binning chains further down, which
            // fall back to a fixed value.
            if (radio_quicklook_LISA.Checked == true)
                dalsavan.Properties.Settings.Default.quick_modele = 0;
            else if (radio_quicklook_LHIRES150.Checked == true)
                dalsavan.Properties.Settings.Default.quick_modele = 1;
            else if (radio_quicklook_LHIRES300.Checked == true)
                dalsavan.Properties.Settings.Default.quick_modele = 2;
            else if (radio_quicklook_LHIRES600.Checked == true)
                dalsavan.Properties.Settings.Default.quick_modele = 3;
            else if (radio_quicklook_LHIRES1200.Checked == true)
                dalsavan.Properties.Settings.Default.quick_modele = 4;
            else if (radio_quicklook_LHIRES2400.Checked == true)
                dalsavan.Properties.Settings.Default.quick_modele = 5;
            else if (radio_quicklook_AUTRE.Checked)
                dalsavan.Properties.Settings.Default.quick_modele = 6;

            // The two flags are always written as opposites. If the ponctuel radio is not checked,
            // the extended flag becomes true even when neither button in the pair is checked.
            if (radio_quicklook_ponctuel.Checked == true)
            {
                // Point mode is selected.
                dalsavan.Properties.Settings.Default.quick_ponctuel = true;
                dalsavan.Properties.Settings.Default.quick_etendu = false;
            }
            else
            {
                // This branch covers every state where the ponctuel radio is unchecked.
                dalsavan.Properties.Settings.Default.quick_ponctuel = false;
                dalsavan.Properties.Settings.Default.quick_etendu = true;
            }

            // Somme de deux spectres
            dalsavan.Properties.Settings.Default.Somme1 = txtSomme1.Text.Trim();
            // The two spectra for the sum and the result name are three plain trimmed strings.
            dalsavan.Properties.Settings.Default.Somme2 = txtSomme2.Text.Trim();
            // The output name for the 1D sum is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.SommeOut = txtSommeOut.Text.Trim();

            // Math 2D

            // somme 2D

            dalsavan.Properties.Settings.Default.Somme2D1 = txtSomme2D1.Text.Trim();
            // The second operand of the 2D sum is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.Somme2D2 = txtSomme2D2.Text.Trim();
            // The output name of the 2D sum is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.Somme2DOut = txtSomme2DOut.Text.Trim();

            // division 2D

            dalsavan.Properties.Settings.Default.Div2D1 = txtDiv2D1.Text.Trim();
            // The divisor image name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.Div2D2 = txtDiv2D2.Text.Trim();
            // txtDiv2DResult feeds Div2DResultat; the box name and the setting name differ.
            dalsavan.Properties.Settings.Default.Div2DResultat = txtDiv2DResult.Text.Trim();

            // The coefficient box is named txtDivCoef2D while the setting is Div2DCoef. It is
            // parsed as a double and guarded.
            try
            { dalsavan.Properties.Settings.Default.Div2DCoef = double.Parse(txtDivCoef2D.Text); }
            catch (Exception) { }

            // multiplication constante

            dalsavan.Properties.Settings.Default.ConstanteEntree = txtConstanteEntree.Text.Trim();
            // The result name for multiplying by a constant is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.ConstanteResultat = txtConstanteResultat.Text.Trim();

            // The constant is parsed as a double; "0" is accepted like any other value.
            try
            { dalsavan.Properties.Settings.Default.ConstanteValeur = double.Parse(txtConstanteValeur.Text); }
            catch (Exception) { }

            // The object suffix is stored from txtSuffixeObjet.
            dalsavan.Properties.Settings.Default.SuffixObject = txtSuffixeObjet.Text.Trim();
            // The calibration suffix and prefix come from the Etalonnage boxes:
            // txtSuffixeEtalonnage feeds SuffixCalib.
            dalsavan.Properties.Settings.Default.SuffixCalib = txtSuffixeEtalonnage.Text.Trim();
            // txtPrefixeEtalonnage feeds PrefixCalib.
            dalsavan.Properties.Settings.Default.PrefixCalib = txtPrefixeEtalonnage.Text.Trim();
            // The root name comes from txtNomRacine.
            dalsavan.Properties.Settings.Default.RootName = txtNomRacine.Text.Trim();

            // COSMIQUE
            dalsavan.Properties.Settings.Default.CosmicEntree = txtCosmicEntree.Text.Trim();
            // The cosmic input and result names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.CosmicResult = txtCosmicResult.Text.Trim();

            // CONVERT FITSTAT32
            dalsavan.Properties.Settings.Default.NomFits32 = txtImage32bits.Text.Trim();
            // The 32-bit and 16-bit image names are two independent strings.
            dalsavan.Properties.Settings.Default.NomFits16 = txtImage16bits.Text.Trim();

            // TESTPERMUTATION
            dalsavan.Properties.Settings.Default.OutPermut = txtOutPermut.Text.Trim();
            // The output name for permutation is saved before the generic name, but the order has
            // no effect.
            dalsavan.Properties.Settings.Default.GenPermut = txtGenPermut.Text.Trim();
            // The permutation count is an integer with the usual keep-on-failure rule.
            try
            { dalsavan.Properties.Settings.Default.NbPermut = int.Parse(txtNbPermut.Text); }
            catch (Exception) { }

            // ADD
            dalsavan.Properties.Settings.Default.AddIn = txtAddIn.Text.Trim();
            // The input and output names for the add operation are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.AddOut = txtAddOut.Text.Trim();
            // The value to add is a double and can be negative.
            try
            { dalsavan.Properties.Settings.Default.AddValue = double.Parse(txtAddValue.Text); }
            catch (Exception) { }

            // ECHANTILLON FITS
            dalsavan.Properties.Settings.Default.EchantEntree = txtEchantEntree.Text.Trim();
            // The sampling input and output names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.EchantSortie = txtEchantSortie.Text.Trim();
            // The sampling value is parsed as a double.
            try
            { dalsavan.Properties.Settings.Default.EchantValeur = double.Parse(txtEchantValeur.Text); }
            catch (Exception) { }
            // EchantFITS stores the radio state directly: true when radioEchantFITS is checked.
            dalsavan.Properties.Settings.Default.EchantFITS = radioEchantFITS.Checked;

            // MIROIR
            dalsavan.Properties.Settings.Default.MiroirEntree = txtMiroirEntree.Text.Trim();
            // The mirror input and output names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.MiroirSortie = txtMiroirSortie.Text.Trim();
            // The mirror wavelength is a double, stored with no range check.
            try
            { dalsavan.Properties.Settings.Default.MiroirLambda = double.Parse(txtMiroirLambda.Text); }
            catch (Exception) { }

            // CORRECTION FLUX
            dalsavan.Properties.Settings.Default.FluxEntree = txtFluxEntree.Text.Trim();
            // The flux correction names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.FluxSortie = txtFluxSortie.Text.Trim();
            // The magnitude is parsed as a double; negative magnitudes are accepted.
            try
            { dalsavan.Properties.Settings.Default.FluxMagnitude = double.Parse(txtFluxMagnitude.Text); }
            catch (Exception) { }

            // MULTIPLIER
            dalsavan.Properties.Settings.Default.MultIn = txtMultIn.Text.Trim();
            // The input and output names for the multiply operation are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.MultOut = txtMultOut.Text.Trim();
            // The multiplier is a double; zero is stored if typed.
            try
            { dalsavan.Properties.Settings.Default.MultValue = double.Parse(txtMultValue.Text); }
            catch (Exception) { }

            // Binning
            dalsavan.Properties.Settings.Default.BinIn = txtBinIn.Text.Trim();
            // The binning input and output names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.BinOut = txtBinOut.Text.Trim();
            // The binning coefficient is an integer, so "2.0" fails to parse and keeps the stored
            // coefficient.
            try
            { dalsavan.Properties.Settings.Default.BinCoef = int.Parse(txtBinCoef.Text); }
            catch (Exception) { }

            // LISA
            dalsavan.Properties.Settings.Default.LISA_NomEtoile = frm_assistant_LISA1.NOM_ETOILE.Trim();
            // The star name comes from the first assistant object, while the calibration and
            // response names come from the second. All three are unguarded Trim calls that need
            // non-null strings.
            dalsavan.Properties.Settings.Default.LISA_NomEtalon = frm_assistant_LISA2.NOM_ETALON.Trim();
            // LISA_REPONSE from the second assistant object is trimmed and stored.
            dalsavan.Properties.Settings.Default.LISA_Reponse = frm_assistant_LISA2.LISA_REPONSE.Trim();

            // The smoothing value is a string property of the second assistant object, parsed as a
            // double.
            try
            { dalsavan.Properties.Settings.Default.LISA_Lissage = double.Parse(frm_assistant_LISA2.LISSAGE); }
            catch (Exception) { }

            // The RV value is a string property of the first assistant object, parsed as a double.
            try
            { dalsavan.Properties.Settings.Default.LISA_RV = double.Parse(frm_assistant_LISA1.LISA_RV); }
            catch (Exception) { }

            // The X and Y positions are string properties parsed as integers; a fractional
            // position is rejected.
            try
            { dalsavan.Properties.Settings.Default.LISA_PosX = int.Parse(frm_assistant_LISA1.LISA_POSX); }
            catch (Exception) { }

            // The Y position is parsed independently of X.
            try
            { dalsavan.Properties.Settings.Default.LISA_PosY = int.Parse(frm_assistant_LISA1.LISA_POSY); }
            catch (Exception) { }

            // UV is assigned straight from the first assistant object's property, with no parsing
            // or trimming.
            dalsavan.Properties.Settings.Default.LISA_UV = frm_assistant_LISA1.UV;

            // AUTO_OBJET feeds LISA_Auto_Objet, and AUTO_IMAGE feeds LISA_Auto_Nom on the next
            // line; that second pair has different names.
            dalsavan.Properties.Settings.Default.LISA_Auto_Objet = frm_assistant_LISA1.AUTO_OBJET.Trim();
            // This is the AUTO_IMAGE to LISA_Auto_Nom mapping.
            dalsavan.Properties.Settings.Default.LISA_Auto_Nom = frm_assistant_LISA1.AUTO_IMAGE.Trim();

            // Convert Dat to Fits

            dalsavan.Properties.Settings.Default.ConvertFormatIn = txtConvertFormatIn.Text.Trim();
            // The conversion input and output names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.ConvertFormatOut = txtConvertFormatOut.Text.Trim();
            // The conversion count is an integer.
            try
            { dalsavan.Properties.Settings.Default.ConvertFormatNb = int.Parse(txtConvertFormatNb.Text); }
            catch (Exception) { }
            // ConvertFormatMode is true only when the dat-to-fits radio is checked, and false for
            // any other state.
            if (radioDatToFits.Checked == true)
                dalsavan.Properties.Settings.Default.ConvertFormatMode = true;
            else
                dalsavan.Properties.Settings.Default.ConvertFormatMode = false;

            // affinage cosmique

            try
            { dalsavan.Properties.Settings.Default.adjust_cosmic = double.Parse(txtForceCosmique.Text); }
            catch (Exception) { }

            // Renommer spectre
            dalsavan.Properties.Settings.Default.RenameSpectrumIn = txtRenameSpectreIn.Text.Trim();
            // The rename input and output names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.RenameSpectrumOut = txtRenameSpectreOut.Text.Trim();
            // The rename count is an integer.
            try
            { dalsavan.Properties.Settings.Default.RenameSpectrumNb = int.Parse(txtRenameSpectreNb.Text); }
            catch (Exception) { }

            // Extract profil
            dalsavan.Properties.Settings.Default.ExtractProfilEntree = txtExtractProfilEntree.Text.Trim();
            // The four profile-extraction names are stored without any parsing.
            dalsavan.Properties.Settings.Default.ExtractProfilSortie = txtExtractProfilSortie.Text.Trim();
            // The dark name for profile extraction is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.ExtractProfilDark = txtExtractProfilDark.Text.Trim();
            // The offset name for profile extraction is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.ExtractProfilOffset = txtExtractProfilOffset.Text.Trim();

            // add2

            dalsavan.Properties.Settings.Default.AddIn2 = txtAddIn2.Text.Trim();
            // The second add operation stores its names as trimmed strings.
            dalsavan.Properties.Settings.Default.AddOut2 = txtAddOut2.Text.Trim();
            // The increment is a double.
            try
            { dalsavan.Properties.Settings.Default.AddIncr = double.Parse(txtAddIncr.Text); }
            catch (Exception) { }
            // The count is an integer. Both are guarded separately, so one can update while the
            // other keeps its old value.
            try
            { dalsavan.Properties.Settings.Default.AddNb = int.Parse(txtAddNb.Text);   }
            catch (Exception) { }

            // GENERATION OFFSET
            dalsavan.Properties.Settings.Default.offset = txtOutOffset.Text.Trim();
            // txtOutOffset feeds the setting named offset, and txtGenDark feeds gen_dark.
            dalsavan.Properties.Settings.Default.gen_dark = txtGenDark.Text.Trim();
            // The offset count is an integer.
            try
            { dalsavan.Properties.Settings.Default.nb_offset = int.Parse(txtNbOffset.Text); }
            catch (Exception) { }

            // The dark count is parsed independently of the offset count.
            try
            { dalsavan.Properties.Settings.Default.nb_dark = int.Parse(txtNbDark.Text); }
            catch (Exception) { }

            // The offset name used for the dark and the output dark name are stored as trimmed
            // strings.
            dalsavan.Properties.Settings.Default.offset_dark = txtOffsetDark.Text.Trim();
            // txtOutDark feeds the setting named dark.
            dalsavan.Properties.Settings.Default.dark = txtOutDark.Text.Trim();

            // The dark coefficient is a double; "1" parses to 1.0.
            try
            { dalsavan.Properties.Settings.Default.coef_dark = double.Parse(txtCoefDark.Text); }
            catch (Exception) { }

            // GENERATION FLAT
            dalsavan.Properties.Settings.Default.gen_flat = txtGenFlat.Text.Trim();

            // The flat count is an integer with the usual keep-on-failure rule.
            try
            { dalsavan.Properties.Settings.Default.nb_flat = int.Parse(txtNbFlat.Text); }
            catch (Exception) { }

            // The offset name used for the flat is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.offset_flat = txtOffsetFlat.Text.Trim();
            // The dark name used for the flat is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.dark_flat = txtDarkFlat.Text.Trim();
            // txtOutFlat feeds the setting named flat.
            dalsavan.Properties.Settings.Default.flat = txtOutFlat.Text.Trim();
                       
            // Detection colonnes pixels chauds
            dalsavan.Properties.Settings.Default.GainColonne = chkGainColonne.Checked;

            // Ymax is parsed before Ymin. Neither is checked against the other, so an inverted
            // range is stored as typed.
            try
            { dalsavan.Properties.Settings.Default.GainColonneYmax = int.Parse(txtGainColonneYmax.Text); }
            catch (Exception) { }

            // Ymin is parsed independently of Ymax.
            try
            { dalsavan.Properties.Settings.Default.GainColonneYmin = int.Parse(txtGainColonneYmin.Text); }
            catch (Exception) { }

            // COSMETIQUE

            dalsavan.Properties.Settings.Default.dark_cosme = txtCosmeDark.Text.Trim();

            // The cosmetic threshold is an integer, so "2.5" is rejected and the stored threshold
            // kept.
            try
            { dalsavan.Properties.Settings.Default.seuil_cosme = int.Parse(txtCosmeSeuil.Text); }
            catch (Exception) { }

            // txtOutCosme feeds the setting named cosme.
            dalsavan.Properties.Settings.Default.cosme = txtOutCosme.Text.Trim();

            // RETOUR Image raw
            dalsavan.Properties.Settings.Default.RawOut = txtRawOut.Text.Trim();
            
            // LOCFIT
            dalsavan.Properties.Settings.Default.pro_in = txtProIn.Text;

            // pro_in above is stored untrimmed. The count here is a guarded integer.
            try
            { dalsavan.Properties.Settings.Default.pro_nombre = int.Parse(txtProNb.Text);}
            catch (Exception) { }

            // DEFORMATION

            dalsavan.Properties.Settings.Default.SERDistorEntree = txtSERDistorEntree.Text.Trim();
            
            // The distortion region is four independent integer coordinates.
            try
            { dalsavan.Properties.Settings.Default.SERDistorX1 = int.Parse(txtSERDistorX1.Text); }
            catch (Exception) { }

            // The Y1 coordinate is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.SERDistorY1 = int.Parse(txtSERDistorY1.Text); }
            catch (Exception) { }

            // The X2 coordinate is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.SERDistorX2 = int.Parse(txtSERDistorX2.Text); }
            catch (Exception) { }

            // The Y2 coordinate is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.SERDistorY2 = int.Parse(txtSERDistorY2.Text); }
            catch (Exception) { }

            // The SERX1 to SERY2 settings form a second rectangle, separate from the distortion
            // one above.
            try
            { dalsavan.Properties.Settings.Default.SERX1 = int.Parse(txtSERX1.Text); }
            catch (Exception) { }

            // The SERY1 coordinate is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.SERY1 = int.Parse(txtSERY1.Text); }
            catch (Exception) { }

            // The SERX2 coordinate is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.SERX2 = int.Parse(txtSERX2.Text); }
            catch (Exception) { }

            // The SERY2 coordinate is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.SERY2 = int.Parse(txtSERY2.Text); }
            catch (Exception) { }

            // Start, end and step are three separate integers. There is no check that start is at
            // most end, or that step is positive; a step of 0 is stored if typed.
            try
            { dalsavan.Properties.Settings.Default.SERStart = int.Parse(txtSERStart.Text); }
            catch (Exception) { }

            // The end value is parsed independently of start.
            try
            { dalsavan.Properties.Settings.Default.SEREnd = int.Parse(txtSEREnd.Text); }
            catch (Exception) { }

            // The step value is parsed independently of start and end.
            try
            { dalsavan.Properties.Settings.Default.SERStep = int.Parse(txtSERStep.Text); }
            catch (Exception) { }

            // SERWindow and SERZone copy their check boxes directly.
            dalsavan.Properties.Settings.Default.SERWindow = chkSERFenetre.Checked;
            dalsavan.Properties.Settings.Default.SERZone = chkSERZone.Checked;

            // The quick input and output names for this group are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.SERQuickEntree = txtSERQuickEntree.Text.Trim();
            dalsavan.Properties.Settings.Default.SERQuickSortie = txtSERQuickSortie.Text.Trim();

            // The DX value is an integer; a negative value is accepted.
            try
            { dalsavan.Properties.Settings.Default.SERQuickDX = int.Parse(txtSERQuickDX.Text); }
            catch (Exception) { }

            // The two inputs and the output are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.SEREntree = txtSEREntree.Text.Trim();
            dalsavan.Properties.Settings.Default.SEREntree2 = txtSEREntree2.Text.Trim();
            dalsavan.Properties.Settings.Default.SERSortie = txtSERSortie.Text.Trim();

            // The frame input and output names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.SERFrameIn = txtSERFrameIn.Text.Trim();
            dalsavan.Properties.Settings.Default.SERFrameOut = txtSERFrameOut.Text.Trim();
            
            // The frame count is an integer.
            try
            { dalsavan.Properties.Settings.Default.SERFrameN = int.Parse(txtSERFrameN.Text); }
            catch (Exception) { }

            // SMILE ET SLANT
            dalsavan.Properties.Settings.Default.SmileIn = txtSmileIn.Text.Trim();
            // The smile input and output names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.SmileOut = txtSmileOut.Text.Trim();
            
            // The smile count is an integer.
            try
            {  dalsavan.Properties.Settings.Default.SmileNumber = int.Parse(txtSmileNumber.Text); }
            catch (Exception) { }

            // The Y value and radius are doubles; no sign or zero check is applied.
            try
            { dalsavan.Properties.Settings.Default.SmileY = double.Parse(txtSmileY.Text); }
            catch (Exception) { }

            // The radius is parsed independently of Y.
            try
            { dalsavan.Properties.Settings.Default.SmileRadius = double.Parse(txtSmileRadius.Text); }
            catch (Exception) { }

            // The slant angle is a double stored as typed, in whatever unit the user entered.
            try
            { dalsavan.Properties.Settings.Default.SlantAngle = double.Parse(txtSlantAngle.Text); }
            catch (Exception) { }

            // TRANSMISSION ATMOSPHERIQUE
            dalsavan.Properties.Settings.Default.TransIn = txtTransIn.Text.Trim();
            // The transmission output and reference names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.TransOut = txtTransOut.Text.Trim();
            dalsavan.Properties.Settings.Default.TransRef = txtTransRef.Text.Trim();

            // X1 and X2 are integers with no ordering check.
            try
            { dalsavan.Properties.Settings.Default.TransX1 = int.Parse(txtTransX1.Text); }
            catch (Exception) { }

            // X2 is parsed independently of X1.
            try
            { dalsavan.Properties.Settings.Default.TransX2 = int.Parse(txtTransX2.Text); }
            catch (Exception) { }

            // The transmission coefficient is a double.
            try
            { dalsavan.Properties.Settings.Default.TransCoef = double.Parse(txtTransCoef.Text); }
            catch (Exception) { }

            // The scan X is an integer.
            try
            { dalsavan.Properties.Settings.Default.ScanX = int.Parse(txtScanX.Text); }
            catch (Exception) { }

            // ScanNoise copies its check box directly.
            dalsavan.Properties.Settings.Default.ScanNoise = chkScanNoise.Checked;


            // REDRESSEMENT GEOMETRIQUE
            dalsavan.Properties.Settings.Default.SERGeoIn = txtSERGeoIn.Text.Trim();
            // The geometric correction input and output names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.SERGeoOut = txtSERGeoOut.Text.Trim();
            
            // X, Y and slant are three independent double parses.
            try
            { dalsavan.Properties.Settings.Default.SERGeoX = double.Parse(txtSERGeoX.Text); }
            catch (Exception) { }
            // Y is parsed independently of X.
            try
            { dalsavan.Properties.Settings.Default.SERGeoY = double.Parse(txtSERGeoY.Text); }
            catch (Exception) { }
            // The slant is parsed independently of X and Y.
            try
            { dalsavan.Properties.Settings.Default.SERGeoSlant = double.Parse(txtSERGeoSlant.Text); }
            catch (Exception) { }

            // TRI SERIE FITS
            dalsavan.Properties.Settings.Default.CFAEntree = txtCFAEntree.Text.Trim();
            // The four output names, the merged name and the sum name are all trimmed strings,
            // stored whether or not the count below parses.
            dalsavan.Properties.Settings.Default.CFASortie1 = txtCFASortie1.Text.Trim();
            // The second output name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.CFASortie2 = txtCFASortie2.Text.Trim();
            // The third output name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.CFASortie3 = txtCFASortie3.Text.Trim();
            // The fourth output name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.CFASortie4 = txtCFASortie4.Text.Trim();
            // The merged name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.CFAFusion = txtCFAFusion.Text.Trim();
            // The sum name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.CFASomme = txtCFASomme.Text.Trim();

            // The series count is an integer.
            try
            { dalsavan.Properties.Settings.Default.CFANombre = int.Parse(txtCFANombre.Text); }
            catch (Exception) { }

            // SOUSTRAIRE ETALON

            dalsavan.Properties.Settings.Default.Soust2DNom1 = txt2DSoustraireNom1.Text.Trim();
            // The four subtraction names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.Soust2DNom2 = txt2DSoustraireNom2.Text.Trim();
            // The third subtraction name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.Soust2DNom3 = txt2DSoustraireNom3.Text.Trim();
            // The fourth subtraction name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.Soust2DNom4 = txt2DSoustraireNom4.Text.Trim();

            // The count for the first subtraction set is an integer.
            try
            { dalsavan.Properties.Settings.Default.Soust2DNombre = int.Parse(txt2DSoustraireNombre.Text); }
            catch (Exception) { }

            // The _bis text boxes feed the settings with an _2 suffix. This second set is
            // independent of the first.
            dalsavan.Properties.Settings.Default.Soust2DNom1_2 = txt2DSoustraireNom1_bis.Text.Trim();
            // txt2DSoustraireNom2_bis feeds Soust2DNom2_2.
            dalsavan.Properties.Settings.Default.Soust2DNom2_2 = txt2DSoustraireNom2_bis.Text.Trim();
            // txt2DSoustraireNom3_bis feeds Soust2DNom3_2.
            dalsavan.Properties.Settings.Default.Soust2DNom3_2 = txt2DSoustraireNom3_bis.Text.Trim();

            // The count for the second set is parsed separately from the first set's count.
            try
            { dalsavan.Properties.Settings.Default.Soust2DNombre_2 = int.Parse(txt2DSoustraireNombre_bis.Text); }
            catch (Exception) { }

            // DIVISER PAR ETALON

            dalsavan.Properties.Settings.Default.Div2DNom2 = txt2DDiviserNom2.Text.Trim();

            // Offset

            dalsavan.Properties.Settings.Default.Offset2DNom1 = txt2DOffsetNom1.Text.Trim();
            // The output name for the 2D offset is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.Offset2DNom2 = txt2DOffsetNom2.Text.Trim();

            // The offset constant is parsed as an integer, so "12.5" is rejected and the previous
            // constant kept.
            try
            { dalsavan.Properties.Settings.Default.Offset2DConstante = int.Parse(txt2DOffsetConstante.Text); }
            catch (Exception) { }

            // Subsky2D

            dalsavan.Properties.Settings.Default.Subsky2DNom1 = txt2DSubskyNom1.Text.Trim();
            // The second name for the sky subtraction is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.Subsky2DNom2 = txt2DSubskyNom2.Text.Trim();

            // The order is an integer.
            try
            { dalsavan.Properties.Settings.Default.Subsky2DOrdre = int.Parse(txt2DSubskyOrdre.Text); }
            catch (Exception) { }

            // This threshold is stored as a string and not parsed, unlike Somme2DSeuil below,
            // which goes through int.Parse. Any text here replaces the stored value.
            dalsavan.Properties.Settings.Default.Subsky2DSeuil = txt2DSubskySeuil.Text.Trim();

            // cosmetique 2D
            dalsavan.Properties.Settings.Default.Cosme2DNom2 = txt2DCosmetiqueNom2.Text.Trim();

            // somme 2D
            dalsavan.Properties.Settings.Default.Somme2DNom1 = txt2DSommeNom1.Text.Trim();
            // The second name for the 2D sum is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.Somme2DNom2 = txt2DSommeNom2.Text.Trim();
            // The count is an integer.
            try
            { dalsavan.Properties.Settings.Default.Somme2DNombre = int.Parse(txt2DSommeNombre.Text); }
            catch (Exception) { }
            // The sum threshold is an integer.
            try
            { dalsavan.Properties.Settings.Default.Somme2DSeuil = int.Parse(txt2DSommeSeuil.Text); }
            catch (Exception) { }
            // The rejection flag copies its check box.
            dalsavan.Properties.Settings.Default.Somme2DRejection = chk2DSommeRejection.Checked;

            // Rename drop
            dalsavan.Properties.Settings.Default.RenameDrop = txtRenameDrop.Text.Trim();

            // Crop 2D

            dalsavan.Properties.Settings.Default.Crop2DNom1 = txt2DCropNom1.Text.Trim();
            // The four crop names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.Crop2DNom2 = txt2DCropNom2.Text.Trim();
            // The third crop name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.Crop2DNom3 = txt2DCropNom3.Text.Trim();
            // The fourth crop name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.Crop2DNom4 = txt2DCropNom4.Text.Trim();

            // The first crop rectangle is Crop2DX1 to Crop2DY2, four independent integers.
            try
            { dalsavan.Properties.Settings.Default.Crop2DX1 = int.Parse(txt2DCropX1.Text); }
            catch (Exception) { }

            // Crop2DY1 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Crop2DY1 = int.Parse(txt2DCropY1.Text); }
            catch (Exception) { }

            // Crop2DX2 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Crop2DX2 = int.Parse(txt2DCropX2.Text); }
            catch (Exception) { }

            // Crop2DY2 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Crop2DY2 = int.Parse(txt2DCropY2.Text); }
            catch (Exception) { }

            // The Crop2X1 to Crop2Y2 settings, from the txtCrop2 boxes, are a second rectangle
            // distinct from the Crop2D one above. The names differ only by the letter D.
            try
            { dalsavan.Properties.Settings.Default.Crop2X1 = int.Parse(txtCrop2X1.Text); }
            catch (Exception) { }

            // Crop2Y1 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Crop2Y1= int.Parse(txtCrop2Y1.Text); }
            catch (Exception) { }

            // Crop2X2 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Crop2X2 = int.Parse(txtCrop2X2.Text); }
            catch (Exception) { }

            // Crop2Y2 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Crop2Y2 = int.Parse(txtCrop2Y2.Text); }
            catch (Exception) { }

            // The crop count is an integer.
            try
            { dalsavan.Properties.Settings.Default.Crop2DNombre = int.Parse(txt2DCropNombre.Text); }
            catch (Exception) { }

            // The source path is trimmed; nothing checks that it exists.
            dalsavan.Properties.Settings.Default.Crop2DSourcePath = txt2DSourcePath.Text.Trim();

            // A third rectangle, Crop2DX12 to Crop2DY22, is read from the txtCrop boxes that end
            // in 12 and 22.
            try
            { dalsavan.Properties.Settings.Default.Crop2DX12 = int.Parse(txtCropX12.Text); }
            catch (Exception) { }

            // Crop2DY12 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Crop2DY12 = int.Parse(txtCropY12.Text); }
            catch (Exception) { }

            // Crop2DX22 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Crop2DX22 = int.Parse(txtCropX22.Text); }
            catch (Exception) { }

            // Crop2DY22 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Crop2DY22 = int.Parse(txtCropY22.Text); }
            catch (Exception) { }

            // Translation 2D

            dalsavan.Properties.Settings.Default.Trans2DNom1 = txt2DTranslationNom1.Text.Trim();
            // The translation input and output names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.Trans2DNom2 = txt2DTranslationNom2.Text.Trim();

            // The translation count is an integer.
            try
            { dalsavan.Properties.Settings.Default.Trans2DNombre = int.Parse(txt2DTranslationNombre.Text); }
            catch (Exception) { }

            // The translation reads three coordinate pairs, (X, Y), (X2, Y2) and (X3, Y3), plus W.
            // All are integers parsed one at a time, so one bad box leaves only that value
            // unchanged.
            try
            { dalsavan.Properties.Settings.Default.Trans2DX = int.Parse(txt2DTranslationX.Text); }
            catch (Exception) { }

            // Y is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Trans2DY = int.Parse(txt2DTranslationY.Text); }
            catch (Exception) { }

            // X2 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Trans2DX2 = int.Parse(txt2DTranslationX2.Text); }
            catch (Exception) { }

            // Y2 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Trans2DY2 = int.Parse(txt2DTranslationY2.Text); }
            catch (Exception) { }

            // X3 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Trans2DX3 = int.Parse(txt2DTranslationX3.Text); }
            catch (Exception) { }

            // Y3 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Trans2DY3 = int.Parse(txt2DTranslationY3.Text); }
            catch (Exception) { }

            // W is an integer; zero or a negative value is stored if typed.
            try
            { dalsavan.Properties.Settings.Default.Trans2DW = int.Parse(txt2DTranslationW.Text); }
            catch (Exception) { }

            // Exactly one of the two star-mode flags becomes true. When radio_UneEtoile is
            // unchecked, the three-star flag is set whatever state the other radio is in.
            if (radio_UneEtoile.Checked == true)
            {
                // One-star mode is selected.
                dalsavan.Properties.Settings.Default.Trans2DUneEtoile = true;
                dalsavan.Properties.Settings.Default.Trans2DTroisEtoiles = false;
            }

            else
            {
                // Three-star mode is selected.
                dalsavan.Properties.Settings.Default.Trans2DUneEtoile = false;
                dalsavan.Properties.Settings.Default.Trans2DTroisEtoiles = true;
            }

            // Difference spectres 1D

            dalsavan.Properties.Settings.Default.SoustSpectreNom1 = txtSoustraireSpectreNom1.Text.Trim();
            // The second name for the 1D difference is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.SoustSpectreNom2 = txtSoustraireSpectreNom2.Text.Trim();
            // The output name for the difference is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.SoustSpectreSortie = txtSoustraireSpectreSortie.Text.Trim();

            // The difference count is an integer.
            try
            { dalsavan.Properties.Settings.Default.SoustSpectreNombre = int.Parse(txtSoustraireSpectreNombre.Text); }
            catch (Exception) { }

            // Somme spectres 1D

            dalsavan.Properties.Settings.Default.SommeSpectreNom = txtSommeSpectreNom.Text.Trim();
            // The output name for the 1D sum is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.SommeSpectreSortie = txtSommeSpectreSortie.Text.Trim();

            // The 1D sum count is an integer.
            try
            { dalsavan.Properties.Settings.Default.SommeSpectreNombre = int.Parse(txtSommeSpectreNombre.Text); }
            catch (Exception) { }
            // PRETRAITEMENT 2D

            dalsavan.Properties.Settings.Default.pro_offset = txtProOffset.Text;
            // The pro_ names in this group are stored without Trim, so surrounding spaces survive.
            dalsavan.Properties.Settings.Default.pro_dark = txtProDark.Text;
            // pro_cosme is stored untrimmed.
            dalsavan.Properties.Settings.Default.pro_cosme = txtProCosme.Text;
            // pro_flat is stored untrimmed.
            dalsavan.Properties.Settings.Default.pro_flat = txtProFlat.Text;

            // The X position is an integer.
            try
            { dalsavan.Properties.Settings.Default.pro_posx = int.Parse(txtProPosX.Text); }
            catch (Exception) { }

            // The Y position is an integer.
            try
            { dalsavan.Properties.Settings.Default.pro_posy = int.Parse(txtProPosY.Text); }
            catch (Exception) { }

            // FlagAutoPosY copies chkAutoPosY. The pro_posy value above is stored either way.
            dalsavan.Properties.Settings.Default.FlagAutoPosY = chkAutoPosY.Checked;
            // pro_calib is stored untrimmed.
            dalsavan.Properties.Settings.Default.pro_calib = txtProCalib.Text;

            // Slant, tilt and the smile radius are independent doubles.
            try
            { dalsavan.Properties.Settings.Default.pro_slant = double.Parse(txtProSlant.Text); }
            catch (Exception) { }

            // The tilt is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.pro_tilt = double.Parse(txtProTilt.Text); }
            catch (Exception) { }

            // The setting is pro_rayon_smile, fed from txtProRayon.
            try
            { dalsavan.Properties.Settings.Default.pro_rayon_smile = double.Parse(txtProRayon.Text); }
            catch (Exception) { }

            // The wavelength offset and the hour offset are each guarded.
            try
            { dalsavan.Properties.Settings.Default.pro_offsetlambda = double.Parse(txtProOffsetLambda.Text); }
            catch (Exception) { }

            // The hour offset is parsed as a double, so fractional hours such as "1.5" are
            // accepted.
            try
            { dalsavan.Properties.Settings.Default.pro_offsetheure = double.Parse(txtProOffsetHeure.Text); }
            catch (Exception) { }

            // The pixel value is a double.
            try
            { dalsavan.Properties.Settings.Default.pro_pixel = double.Parse(txtProPixel.Text); }
            catch (Exception) { }

            // The coefficient is a double.
            try
            { dalsavan.Properties.Settings.Default.pro_coef = double.Parse(txtProCoef.Text); }
            catch (Exception) { }

            // The two wavelength bounds are parsed with no ordering check.
            try
            { dalsavan.Properties.Settings.Default.pro_lambda1 = double.Parse(txtProLambda1.Text); }
            catch (Exception) { }

            // The second bound is parsed independently of the first.
            try
            { dalsavan.Properties.Settings.Default.pro_lambda2 = double.Parse(txtProLambda2.Text); }
            catch (Exception) { }

            // The response and atmosphere names are untrimmed strings.
            dalsavan.Properties.Settings.Default.pro_reponse = txtProReponse.Text;
            // pro_atmo is stored untrimmed.
            dalsavan.Properties.Settings.Default.pro_atmo = txtProAtmo.Text;

            // txtOutObjet feeds pro_objet, also untrimmed.
            dalsavan.Properties.Settings.Default.pro_objet = txtOutObjet.Text;

            // FlagAtmoAuto comes from chkTransAtmoAuto.
            dalsavan.Properties.Settings.Default.FlagAtmoAuto = chkTransAtmoAuto.Checked;

            // The AOD value here is a separate setting from ExtincAOD and ESHEL_AOD; each has its
            // own box.
            try
            { dalsavan.Properties.Settings.Default.AOD = double.Parse(txtAOD.Text); }
            catch (Exception) { }

            // FlagAtmoAirMass comes from chkTransAtmoAuto2, a second check box in the same group.
            dalsavan.Properties.Settings.Default.FlagAtmoAirMass = chkTransAtmoAuto2.Checked;
            // FlagRVAuto copies its check box directly.
            dalsavan.Properties.Settings.Default.FlagRVAuto = chkRVAuto.Checked;
            // FlagRVAutoEshel copies its check box directly.
            dalsavan.Properties.Settings.Default.FlagRVAutoEshel = chkRVAutoeShel.Checked;
            // FlagRecentrer copies its check box directly.
            dalsavan.Properties.Settings.Default.FlagRecentrer = chkRecentrer.Checked;
            // CalibMode is true exactly when the standard calibration radio is checked.
            dalsavan.Properties.Settings.Default.CalibMode = radio_CalibStandard.Checked;

            // The combo box Text is whatever is currently shown, whether typed or picked from the
            // list, trimmed.
            dalsavan.Properties.Settings.Default.instrument = comboInstrument.Text.Trim();
            // The observatory is taken from the combo box text and trimmed.
            dalsavan.Properties.Settings.Default.observatoire = comboObservatoire.Text.Trim();
            // The observer is taken from the combo box text and trimmed.
            dalsavan.Properties.Settings.Default.observateur = comboObservateur.Text.Trim();
            // The resolution is stored as an untrimmed string and not parsed.
            dalsavan.Properties.Settings.Default.resolution = txtOutResolution.Text;

            // The instrument, observatory and observer are kept in two more independent sets, each
            // from its own combo boxes.
            dalsavan.Properties.Settings.Default.ESHEL_INSTRUMENT = comboInstrumenteShel.Text.Trim();
            // The observatory for this set is taken from its own combo box.
            dalsavan.Properties.Settings.Default.ESHEL_OBSERVATOIRE = comboObservatoireeShel.Text.Trim();
            // The observer for this set is taken from its own combo box.
            dalsavan.Properties.Settings.Default.ESHEL_OBSERVATEUR = comboObservateureShel.Text.Trim();

            // The second extra set of instrument, observatory and observer.
            dalsavan.Properties.Settings.Default.VHIRES_INSTRUMENT = comboInstrumentVhires.Text.Trim();
            // The observatory for the second extra set.
            dalsavan.Properties.Settings.Default.VHIRES_OBSERVATOIRE = comboObservatoireVhires.Text.Trim();
            // The observer for the second extra set.
            dalsavan.Properties.Settings.Default.VHIRES_OBSERVATEUR = comboObservateurVhires.Text.Trim();
            
            // PLOT LISSAGE
            try
            { dalsavan.Properties.Settings.Default.PlotX1 = double.Parse(txtPlotX1.Text); }
            catch (Exception) { }
            // The plot bounds X1, X2, Y1 and Y2 are separate doubles with no check that each
            // minimum is below its maximum.
            try
            { dalsavan.Properties.Settings.Default.PlotX2 = double.Parse(txtPlotX2.Text); }
            catch (Exception) { }

            // Y1 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.PlotY1 = double.Parse(txtPlotY1.Text); }
            catch (Exception) { }
            // Y2 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.PlotY2 = double.Parse(txtPlotY2.Text); }
            catch (Exception) { }

            // The plot title is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.PlotTitre = txtPlotTitre.Text.Trim();

            // RangeMax and RangeMin are integers, parsed independently.
            try
            { dalsavan.Properties.Settings.Default.RangeMax = int.Parse(txtRangeMax.Text); }
            catch (Exception) { }

            // RangeMin is parsed independently of RangeMax.
            try
            { dalsavan.Properties.Settings.Default.RangeMin = int.Parse(txtRangeMin.Text); }
            catch (Exception) { }

            // The normalization wavelength pair is two independent doubles.
            try
            { dalsavan.Properties.Settings.Default.NormeLambda1 = double.Parse(txtNormeLambda1.Text); }
            catch (Exception) { }

            // The second normalization wavelength is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.NormeLambda2 = double.Parse(txtNormeLambda2.Text); }
            catch (Exception) { }

            // RainbowFlag copies chkRainbow. The two rainbow wavelengths are stored whether or not
            // it is checked.
            dalsavan.Properties.Settings.Default.RainbowFlag = chkRainbow.Checked;

            // The first rainbow wavelength is a guarded double.
            try
            { dalsavan.Properties.Settings.Default.RainbowLambda1 = double.Parse(txtRainbowLambda1.Text); }
            catch (Exception) { }

            // The second rainbow wavelength is a guarded double.
            try
            { dalsavan.Properties.Settings.Default.RainbowLambda2 = double.Parse(txtRainbowLambda2.Text); }
            catch (Exception) { }

            // LOADNAME

            dalsavan.Properties.Settings.Default.LoadName = txtLoadName.Text.Trim();
            // The second load name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.LoadNameBis = txtLoadNameBis.Text.Trim();
            // txtLoadNameNorm feeds LoadProfil; the box name and the setting name differ.
            dalsavan.Properties.Settings.Default.LoadProfil = txtLoadNameNorm.Text.Trim();

            // DISPERSION

            try
            { dalsavan.Properties.Settings.Default.CoefA0 = frm_dispersion.A0; }
            catch (Exception) { }

            // These values are read straight from properties of frm_dispersion, with no parsing.
            // The try block catches anything the access throws, such as a NullReferenceException
            // when the reference is null, and that coefficient then keeps its stored value.
            try
            { dalsavan.Properties.Settings.Default.CoefA1 = frm_dispersion.A1; }
            catch (Exception) { }

            // A2 is read in the same guarded way.
            try
            { dalsavan.Properties.Settings.Default.CoefA2 = frm_dispersion.A2; }
            catch (Exception) { }

            // A3 is read in the same guarded way.
            try
            { dalsavan.Properties.Settings.Default.CoefA3 = frm_dispersion.A3; }
            catch (Exception) { }

            // A4 is the last coefficient read from the dispersion object.
            try
            { dalsavan.Properties.Settings.Default.CoefA4 = frm_dispersion.A4; }
            catch (Exception) { }

            // Lambda1 to Lambda13 are copied one by one, each in its own try block, so a failure
            // on one wavelength does not stop the rest.
            try
            { dalsavan.Properties.Settings.Default.DispLambda1 = frm_dispersion.Lambda1; }
            catch (Exception) { }

            // Lambda2 is copied in its own try block.
            try
            { dalsavan.Properties.Settings.Default.DispLambda2 = frm_dispersion.Lambda2; }
            catch (Exception) { }

            // Lambda3 is copied in its own try block.
            try
            { dalsavan.Properties.Settings.Default.DispLambda3 = frm_dispersion.Lambda3; }
            catch (Exception) { }

            // Lambda4 is copied in its own try block.
            try
            { dalsavan.Properties.Settings.Default.DispLambda4 = frm_dispersion.Lambda4; }
            catch (Exception) { }

            // Lambda5 is copied in its own try block.
            try
            { dalsavan.Properties.Settings.Default.DispLambda5 = frm_dispersion.Lambda5; }
            catch (Exception) { }

            // Lambda6 is copied in its own try block.
            try
            { dalsavan.Properties.Settings.Default.DispLambda6 = frm_dispersion.Lambda6; }
            catch (Exception) { }

            // Lambda7 is copied in its own try block.
            try
            { dalsavan.Properties.Settings.Default.DispLambda7 = frm_dispersion.Lambda7; }
            catch (Exception) { }

            // Lambda8 is copied in its own try block.
            try
            { dalsavan.Properties.Settings.Default.DispLambda8 = frm_dispersion.Lambda8; }
            catch (Exception) { }

            // Lambda9 is copied in its own try block.
            try
            { dalsavan.Properties.Settings.Default.DispLambda9 = frm_dispersion.Lambda9; }
            catch (Exception) { }

            // Lambda10 is copied in its own try block.
            try
            { dalsavan.Properties.Settings.Default.DispLambda10 = frm_dispersion.Lambda10; }
            catch (Exception) { }

            // Lambda11 is copied in its own try block.
            try
            { dalsavan.Properties.Settings.Default.DispLambda11 = frm_dispersion.Lambda11; }
            catch (Exception) { }

            // Lambda12 is copied in its own try block.
            try
            { dalsavan.Properties.Settings.Default.DispLambda12 = frm_dispersion.Lambda12; }
            catch (Exception) { }

            // Lambda13 is the last wavelength copied from the dispersion object.
            try
            { dalsavan.Properties.Settings.Default.DispLambda13 = frm_dispersion.Lambda13; }
            catch (Exception) { }

            // ZOOM 2D

            try
            { dalsavan.Properties.Settings.Default.CropLambda1 = frm_decouper.W1; }
            catch (Exception) { }

            // W2 comes from frm_decouper and is guarded like W1.
            try
            { dalsavan.Properties.Settings.Default.CropLambda2 = frm_decouper.W2; }
            catch (Exception) { }


            // Radial Velocity
            dalsavan.Properties.Settings.Default.RVIn = txtRVIn.Text.Trim();
            // The radial velocity input and output names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.RVOut = txtRVOut.Text.Trim();
            
            // The wavelength is a double.
            try
            { dalsavan.Properties.Settings.Default.RVLambda = double.Parse(txtRVLambda.Text); }
            catch (Exception) { }
            
            // The increment is a double with no sign check.
            try
            { dalsavan.Properties.Settings.Default.RVIncrement = double.Parse(txtRVIncrement.Text); }
            catch (Exception) { }
            
            // RVInversion mirrors chkRVInversion.
            if (chkRVInversion.Checked == true) dalsavan.Properties.Settings.Default.RVInversion = true;
            else dalsavan.Properties.Settings.Default.RVInversion = false;

            // Binning

            if (frm_binning.BIN_FLAG) dalsavan.Properties.Settings.Default.BinFlag = true;
            else dalsavan.Properties.Settings.Default.BinFlag = false;

            // The first true flag among BIN1 to BIN4 decides the value, 1 to 4. If none is true,
            // no branch runs and bin_auto_value keeps its earlier number.
            if (frm_binning.BIN1) dalsavan.Properties.Settings.Default.bin_auto_value = 1;
            else if (frm_binning.BIN2) dalsavan.Properties.Settings.Default.bin_auto_value = 2;
            else if (frm_binning.BIN3) dalsavan.Properties.Settings.Default.bin_auto_value = 3;
            else if (frm_binning.BIN4) dalsavan.Properties.Settings.Default.bin_auto_value = 4;

            // BinOpt mirrors chkBinOpt on this form, while the surrounding binning flags come from
            // frm_binning.
            if (chkBinOpt.Checked) dalsavan.Properties.Settings.Default.BinOpt = true;
            else dalsavan.Properties.Settings.Default.BinOpt = false;

            // frm_binning.RETICULE feeds SkyReticule, and BIN_ZONE feeds BinReticule just below;
            // these names do not match one to one.
            if (frm_binning.RETICULE) dalsavan.Properties.Settings.Default.SkyReticule = true;
            else dalsavan.Properties.Settings.Default.SkyReticule = false;

            // BIN_ZONE drives BinReticule.
            if (frm_binning.BIN_ZONE) dalsavan.Properties.Settings.Default.BinReticule = true;
            else dalsavan.Properties.Settings.Default.BinReticule = false;

            // BINY1 to BINY4 are string properties of frm_binning, each parsed to an int in its
            // own try block.
            try
            {
                // A fractional value such as "10.5" fails here and keeps the stored BinY1.
                dalsavan.Properties.Settings.Default.BinY1 = int.Parse(frm_binning.BINY1);
            }
            catch (Exception) { }

            // BINY2 is parsed in its own try block.
            try
            {
                // BINY2 becomes BinY2 only when it parses.
                dalsavan.Properties.Settings.Default.BinY2 = int.Parse(frm_binning.BINY2);
            }
            catch (Exception) { }

            // BINY3 is parsed in its own try block.
            try
            {
                // BINY3 becomes BinY3 only when it parses.
                dalsavan.Properties.Settings.Default.BinY3 = int.Parse(frm_binning.BINY3);
            }
            catch (Exception) { }

            // BINY4 is parsed in its own try block.
            try
            {
                // BINY4 becomes BinY4 only when it parses.
                dalsavan.Properties.Settings.Default.BinY4 = int.Parse(frm_binning.BINY4);
            }
            catch (Exception) { }

            
            // The height is parsed the same way, from the HAUTEUR string property.
            try
            {
                // HAUTEUR becomes BinHauteur only when it parses.
                dalsavan.Properties.Settings.Default.BinHauteur = int.Parse(frm_binning.HAUTEUR);
            }
            catch (Exception) { }




            // Each of these check boxes maps to one boolean setting through an if/else.
            if (chkEtalonnageSpectral.Checked) dalsavan.Properties.Settings.Default.EtalonnageSpectral = true;
            else dalsavan.Properties.Settings.Default.EtalonnageSpectral = false;

            // flag_FixedY follows chkFixedY.
            if (chkFixedY.Checked) dalsavan.Properties.Settings.Default.flag_FixedY = true;
            else dalsavan.Properties.Settings.Default.flag_FixedY = false;

            // FlagRayonsCosmiques follows chkRayonsCosmiques.
            if (chkRayonsCosmiques.Checked)
                dalsavan.Properties.Settings.Default.FlagRayonsCosmiques = true;
            else
                dalsavan.Properties.Settings.Default.FlagRayonsCosmiques = false;

            // VHIRES

            if (chkVHIRESCosmique.Checked)
                dalsavan.Properties.Settings.Default.VHIRES_COSMIQUES = true;
            else
                dalsavan.Properties.Settings.Default.VHIRES_COSMIQUES = false;

            // VHIRES_CCF follows chkVHIRES_CCF.
            if (chkVHIRES_CCF.Checked)
                dalsavan.Properties.Settings.Default.VHIRES_CCF = true;
            else
                dalsavan.Properties.Settings.Default.VHIRES_CCF = false;

            // VHIRES_NORME follows chkVHIRESNorme.
            if (chkVHIRESNorme.Checked)
                dalsavan.Properties.Settings.Default.VHIRES_NORME = true;
            else
                dalsavan.Properties.Settings.Default.VHIRES_NORME = false;

            // VHIRES_DIVTUNG follows chkVHIRESDivTung.
            if (chkVHIRESDivTung.Checked)
                dalsavan.Properties.Settings.Default.VHIRES_DIVTUNG = true;
            else
                dalsavan.Properties.Settings.Default.VHIRES_DIVTUNG = false;
            
            // flag_NoSky follows chkNoSky.
            if (chkNoSky.Checked) dalsavan.Properties.Settings.Default.flag_NoSky = true;
            else dalsavan.Properties.Settings.Default.flag_NoSky = false;

            // Reticule and ReticuleBis follow two separate check boxes.
            if (checkReticule.Checked) dalsavan.Properties.Settings.Default.Reticule = true;
            else dalsavan.Properties.Settings.Default.Reticule = false;

            // ReticuleBis follows checkReticuleBis.
            if (checkReticuleBis.Checked) dalsavan.Properties.Settings.Default.ReticuleBis = true;
            else dalsavan.Properties.Settings.Default.ReticuleBis = false;
            
            // FlagFitsScale follows chkFitsScale.
            if (chkFitsScale.Checked) dalsavan.Properties.Settings.Default.FlagFitsScale = true;
            else dalsavan.Properties.Settings.Default.FlagFitsScale = false;

            // This flag is stored as an integer, 1 or 0, rather than as a boolean.
            if (chkEchelleAuto.Checked) dalsavan.Properties.Settings.Default.PlotEchelleAuto = 1;
            else dalsavan.Properties.Settings.Default.PlotEchelleAuto = 0;

            // The auto title flag also uses 1 or 0.
            if (chkTitreAuto.Checked) dalsavan.Properties.Settings.Default.PlotTitreAuto = 1;
            else dalsavan.Properties.Settings.Default.PlotTitreAuto = 0;

            // i is assigned only inside the radio_Mode branch and read only there.
            int i;
            // When radio_Mode is checked, the combo index maps to a code: 0 to 0, 1 to 11, 2 to 1,
            // 3 to 4, 4 to 9, 5 to 10, 6 to 20, 7 to 30, 8 to 31. A selected index of -1, or
            // anything above 8, matches no branch, and flag_reseau keeps its old code.
            if (radio_Mode.Checked)
            {
                // SelectedIndex is -1 when nothing is selected.
                i = comboMode.SelectedIndex;
                // Index 0 is the only one that maps to the code of the same number.
                if (i == 0) dalsavan.Properties.Settings.Default.flag_reseau = 0;
                else if (i == 1) dalsavan.Properties.Settings.Default.flag_reseau = 11;
                else if (i == 2) dalsavan.Properties.Settings.Default.flag_reseau = 1;
                else if (i == 3) dalsavan.Properties.Settings.Default.flag_reseau = 4;
                else if (i == 4) dalsavan.Properties.Settings.Default.flag_reseau = 9;
                else if (i == 5) dalsavan.Properties.Settings.Default.flag_reseau = 10;
                else if (i == 6) dalsavan.Properties.Settings.Default.flag_reseau = 20;
                else if (i == 7) dalsavan.Properties.Settings.Default.flag_reseau = 30;
                else if (i == 8) dalsavan.Properties.Settings.Default.flag_reseau = 31;
            }
            else if (radio_2400_2.Checked) dalsavan.Properties.Settings.Default.flag_reseau = 2;

            else if (radio_Fichier_Liste.Checked) dalsavan.Properties.Settings.Default.flag_reseau = 12;
            // The other two radios store the fixed codes 2 and 12. If none of the three is
            // checked, flag_reseau is left unchanged. PositionLambda is then parsed independently
            // of the mode.
            try
            { dalsavan.Properties.Settings.Default.PositionLambda = Double.Parse(txtProPosLambda.Text); }
            catch (Exception) { }
            // The list file name is stored as a trimmed string, whichever mode is selected.
            dalsavan.Properties.Settings.Default.FichierListe = txt_Fichier_Liste.Text.Trim();

            // PLOT
            try
            { dalsavan.Properties.Settings.Default.Plot2X1 = Double.Parse(txtPlot2X1.Text); }
            catch (Exception) { }
            // The second plot has bounds X1 and X2 and four Y values, Y1 to Y4, each parsed
            // independently.
            try
            { dalsavan.Properties.Settings.Default.Plot2X2 = Double.Parse(txtPlot2X2.Text); }
            catch (Exception) { }
            // Plot2Y1 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Plot2Y1 = Double.Parse(txtPlot2Y1.Text); }
            catch (Exception) { }
            // Plot2Y2 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Plot2Y2 = Double.Parse(txtPlot2Y2.Text); }
            catch (Exception) { }
            // Plot2Y3 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Plot2Y3 = Double.Parse(txtPlot2Y3.Text); }
            catch (Exception) { }
            // Plot2Y4 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Plot2Y4 = Double.Parse(txtPlot2Y4.Text); }
            catch (Exception) { }
            // The title and input name are trimmed strings.
            dalsavan.Properties.Settings.Default.Plot2Titre = txtPlot2Titre.Text.Trim();
            // The input name for the second plot is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.Plot2In = txtPlot2In.Text.Trim();
            // Plot2Axes copies chk2axes.
            dalsavan.Properties.Settings.Default.Plot2Axes = chk2axes.Checked;
            
            // The third plot has bounds X1, X2, Y1 and Y2.
            try
            { dalsavan.Properties.Settings.Default.Plot3X1 = Double.Parse(txtPlot3X1.Text); }
            catch (Exception) { }
            // Plot3X2 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Plot3X2 = Double.Parse(txtPlot3X2.Text); }
            catch (Exception) { }
            // Plot3Y1 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Plot3Y1 = Double.Parse(txtPlot3Y1.Text); }
            catch (Exception) { }
            // Plot3Y2 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.Plot3Y2 = Double.Parse(txtPlot3Y2.Text); }
            catch (Exception) { }
            // The third plot's title and its two inputs are stored as trimmed strings.
            dalsavan.Properties.Settings.Default. Plot3Titre = txtPlot3Titre.Text.Trim();
            // The first input of the third plot is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.Plot3In1 = txtPlot3In1.Text.Trim();
            // The second input of the third plot is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.Plot3In2 = txtPlot3In2.Text.Trim();

            // Dat

            dalsavan.Properties.Settings.Default.DATNom = txtDATNom.Text.Trim();
            // The object name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.DATObjet = txtDATObjet.Text.Trim();

            // The exposure is a double.
            try
            { dalsavan.Properties.Settings.Default.DATExposition = double.Parse(txtDATExposition.Text); }
            catch (Exception) { }
            // The day is parsed as a double while the month and year are parsed as integers.
            // "12.5" is accepted for the day but rejected for the month, which then keeps its
            // stored value.
            try
            { dalsavan.Properties.Settings.Default.DATJour = double.Parse(txtDATJour.Text); }
            catch (Exception) { }
            // The month is an integer with no 1 to 12 range check.
            try
            { dalsavan.Properties.Settings.Default.DATMois = int.Parse(txtDATMois.Text); }
            catch (Exception) { }
            // The year is an integer.
            try
            { dalsavan.Properties.Settings.Default.DATAnnee = int.Parse(txtDATAnnee.Text); }
            catch (Exception) { }

            // The descriptive fields are stored as trimmed strings and are not parsed.
            dalsavan.Properties.Settings.Default.DATObservatoire = txtDATObservatoire.Text.Trim();
            // The instrument is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.DATInstrument = txtDATInstrument.Text.Trim();
            // The observer is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.DATObservateur = txtDATObservateur.Text.Trim();
            // The resolution is text here, not a number.
            dalsavan.Properties.Settings.Default.DATResolution = txtDATResolution.Text.Trim();

            // DATTellurique and DATNorme copy their check boxes directly.
            dalsavan.Properties.Settings.Default.DATTellurique = chkDATTellurique.Checked;
            // DATNorme follows chkDATNorme.
            dalsavan.Properties.Settings.Default.DATNorme = chkDATNorme.Checked;

            // ANIMATION
            try
            { dalsavan.Properties.Settings.Default.AnimLambda1 = double.Parse(txtAnimX1.Text); }
            catch (Exception) { }
            // The animation wavelength range and step are three doubles.
            try
            { dalsavan.Properties.Settings.Default.AnimLambda2 = double.Parse(txtAnimX2.Text); }
            catch (Exception) { }
            // The setting AnimStepLambda is fed from txtAnimLambdaPas.
            try
            { dalsavan.Properties.Settings.Default.AnimStepLambda = double.Parse(txtAnimLambdaPas.Text); }
            catch (Exception) { }
            // The JD range and step are doubles, unlike the text-only AnimJd stored earlier.
            try
            { dalsavan.Properties.Settings.Default.AnimJD1 = double.Parse(txtAnimJD1.Text); }
            catch (Exception) { }
            // AnimJD2 is parsed independently of AnimJD1.
            try
            { dalsavan.Properties.Settings.Default.AnimJD2 = double.Parse(txtAnimJD2.Text); }
            catch (Exception) { }
            // The setting AnimStepJD is fed from txtAnimJdPas.
            try
            { dalsavan.Properties.Settings.Default.AnimStepJD = double.Parse(txtAnimJdPas.Text); }
            catch (Exception) { }
            // The vertical bounds Y1 and Y2 have no ordering check.
            try
            { dalsavan.Properties.Settings.Default.AnimY1 = double.Parse(txtAnimY1.Text); }
            catch (Exception) { }
            // AnimY2 is parsed independently of AnimY1.
            try
            { dalsavan.Properties.Settings.Default.AnimY2 = double.Parse(txtAnimY2.Text); }
            catch (Exception) { }
            // The animation coefficient is a double.
            try
            { dalsavan.Properties.Settings.Default.AnimCoef = double.Parse(txtAnimCoef.Text); }
            catch (Exception) { }

            // AnimGIF copies chkMakeGif.
            dalsavan.Properties.Settings.Default.AnimGIF = chkMakeGif.Checked;

            // The delay is an integer, so "0.5" is rejected.
            try
            { dalsavan.Properties.Settings.Default.AnimDelay = int.Parse(txtAnimDelay.Text); }
            catch (Exception) { }
            // The phase epoch comes from txt_JD0 and the period from txt_Periode.
            try
            { dalsavan.Properties.Settings.Default.JD0_Phase = double.Parse(txt_JD0.Text); }
            catch (Exception) { }
            // The period is a double with no zero check.
            try
            { dalsavan.Properties.Settings.Default.Periode_Phase = double.Parse(txt_Periode.Text); }
            catch (Exception) { }
            
            // The phase input and output names are stored without Trim.
            dalsavan.Properties.Settings.Default.NomPhaseIn = txtAnimIn.Text;
            // txtAnimOut2 feeds NomPhaseOut, also untrimmed.
            dalsavan.Properties.Settings.Default.NomPhaseOut = txtAnimOut2.Text;
            // The list and interpolation names are trimmed.
            dalsavan.Properties.Settings.Default.AnimInList = txtAnimInList.Text.Trim();
            // The interpolation name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.AnimNomInterpol = txtAnimNomInterpol.Text.Trim();
            // The animation title is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.AnimTitre = txtAnimTitre.Text.Trim();
            // The spectra input name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.AnimInSpectres = txtAnimInSpectres.Text.Trim();
            
            // The animation count is an integer.
            try
            { dalsavan.Properties.Settings.Default.AnimNombre = int.Parse(txtAnimNombre.Text); }
            catch (Exception) { }
            
            // AnimFits is true exactly when radioAnimFits is checked.
            dalsavan.Properties.Settings.Default.AnimFits = radioAnimFits.Checked;

            // The normalization bounds come from members of the form, not from controls, and are
            // assigned with no parsing.
            dalsavan.Properties.Settings.Default.Norme1 = Normalise_Lambda1;
            // Norme2 comes from the form member Normalise_Lambda2.
            dalsavan.Properties.Settings.Default.Norme2 = Normalise_Lambda2;

            // Ratio
            dalsavan.Properties.Settings.Default.RatioNom = NomRatio;
            // The ratio bounds and shift are copied from form members as they stand.
            dalsavan.Properties.Settings.Default.RatioMax = BorneSup;
            // RatioMin comes from the form member BorneInf.
            dalsavan.Properties.Settings.Default.RatioMin = BorneInf;
            // RatioShift comes from the form member ShiftRatio.
            dalsavan.Properties.Settings.Default.RatioShift = ShiftRatio;

            // Math2
            dalsavan.Properties.Settings.Default.Math2Somme = NomMathAdd;
            // The names for the maths operations are copied from form members.
            dalsavan.Properties.Settings.Default.Math2Soustraction = NomMathSoust;
            // Math2Division comes from the form member NomMathDiv.
            dalsavan.Properties.Settings.Default.Math2Division = NomMathDiv;
            // Only this setting keeps the member's own name, NomMathMult.
            dalsavan.Properties.Settings.Default.NomMathMult = NomMathMult;

            // langue fr ou eng
            if (radioFrancais.Checked == true)
                dalsavan.Properties.Settings.Default.LANGUE = "FR";
            else
                dalsavan.Properties.Settings.Default.LANGUE = "US";

            // extension fichier fits
            if (radioFIT.Checked == true)
                dalsavan.Properties.Settings.Default.FITS = ".fit";
            else
                dalsavan.Properties.Settings.Default.FITS = ".fits";

            // Setup Spectra Analyzer
            dalsavan.Properties.Settings.Default.SA_Mode = !radio_SA_ModeDebutant.Checked;
            // SA_COSMIQUES copies its check box, and DELETE_TEMPO is true when the Yes radio for
            // temporary files is checked.
            dalsavan.Properties.Settings.Default.SA_COSMIQUES = chk_SA_Cosmiques.Checked;
            // DELETE_TEMPO is set from radioTempoFileYes.
            dalsavan.Properties.Settings.Default.DELETE_TEMPO = radioTempoFileYes.Checked;
            // The input and object names are trimmed.
            dalsavan.Properties.Settings.Default.SA_INPUT = txt_SA_INPUT.Text.Trim();
            // SA_OBJET is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.SA_OBJET = txt_SA_OBJET.Text.Trim();

            // SA_NOMBRE is an integer.
            try
            { dalsavan.Properties.Settings.Default.SA_NOMBRE = int.Parse(txt_SA_Nombre.Text); }
            catch (Exception) { }

            // The center is parsed as a double, increased by 1, and cast to int, which truncates
            // toward zero. "10" becomes 11, "10.7" becomes 11.7 and then 11, and "-1.5" becomes
            // -0.5 and then 0. An entry that looks the same as the stored value is therefore saved
            // one higher.
            try
            { dalsavan.Properties.Settings.Default.SA_CX = (int)(double.Parse(txt_SA_CX.Text) + 1); }
            catch (Exception) { }

            // The CY center uses the same plus-one-and-truncate conversion: "20.2" becomes 21.
            try
            { dalsavan.Properties.Settings.Default.SA_CY = (int)(double.Parse(txt_SA_CY.Text) + 1); }
            catch (Exception) { }

            // The angle is a double stored without change.
            try
            { dalsavan.Properties.Settings.Default.SA_Angle = double.Parse(txt_SA_Angle.Text); }
            catch (Exception) { }

            // X0 and Y0 are plain integers with no offset, unlike CX and CY.
            try
            { dalsavan.Properties.Settings.Default.SA_X0 = int.Parse(txt_SA_X0.Text); }
            catch (Exception) { }

            // SA_Y0 is parsed as a plain integer.
            try
            { dalsavan.Properties.Settings.Default.SA_Y0 = int.Parse(txt_SA_Y0.Text); }
            catch (Exception) { }

            // The box suffixes are shifted: txt_SA_PX0 feeds SA_PX1, and txt_SA_PX feeds SA_PX2.
            // The same applies to the PY pair.
            try
            { dalsavan.Properties.Settings.Default.SA_PX1 = double.Parse(txt_SA_PX0.Text); }
            catch (Exception) { }

            // txt_SA_PY0 feeds SA_PY1.
            try
            { dalsavan.Properties.Settings.Default.SA_PY1 = double.Parse(txt_SA_PY0.Text); }
            catch (Exception) { }

            // txt_SA_PX feeds SA_PX2.
            try
            { dalsavan.Properties.Settings.Default.SA_PX2 = double.Parse(txt_SA_PX.Text); }
            catch (Exception) { }

            // txt_SA_PY feeds SA_PY2.
            try
            { dalsavan.Properties.Settings.Default.SA_PY2 = double.Parse(txt_SA_PY.Text); }
            catch (Exception) { }

            // The calibration frame names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.SA_OFFSET = txt_SA_Offset.Text.Trim();
            // SA_DARK is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.SA_DARK = txt_SA_Dark.Text.Trim();
            // SA_FLAT is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.SA_FLAT = txt_SA_Flat.Text.Trim();
            // txt_SA_Cosmetique feeds SA_COSME.
            dalsavan.Properties.Settings.Default.SA_COSME = txt_SA_Cosmetique.Text.Trim();

            // setup NOISE
            dalsavan.Properties.Settings.Default.NOISE_OFFSET1 = txt_NOISE_OFFSET1.Text.Trim();
            // The noise names come in pairs, two for each frame type.
            dalsavan.Properties.Settings.Default.NOISE_OFFSET2 = txt_NOISE_OFFSET2.Text.Trim();
            // The first dark name of the pair.
            dalsavan.Properties.Settings.Default.NOISE_DARK1 = txt_NOISE_DARK1.Text.Trim();
            // The second dark name of the pair.
            dalsavan.Properties.Settings.Default.NOISE_DARK2 = txt_NOISE_DARK2.Text.Trim();
            // The first flat name of the pair.
            dalsavan.Properties.Settings.Default.NOISE_FLAT1 = txt_NOISE_FLAT1.Text.Trim();
            // The second flat name of the pair.
            dalsavan.Properties.Settings.Default.NOISE_FLAT2 = txt_NOISE_FLAT2.Text.Trim();

            // The noise region is four integers with no ordering check.
            try
            { dalsavan.Properties.Settings.Default.NOISE_X1 = int.Parse(txt_NOISE_X1.Text); }
            catch (Exception) { }
            // NOISE_Y1 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.NOISE_Y1 = int.Parse(txt_NOISE_Y1.Text); }
            catch (Exception) { }
            // NOISE_X2 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.NOISE_X2 = int.Parse(txt_NOISE_X2.Text); }
            catch (Exception) { }
            // NOISE_Y2 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.NOISE_Y2 = int.Parse(txt_NOISE_Y2.Text); }
            catch (Exception) { }
            // NOISE_TI is a double.
            try
            { dalsavan.Properties.Settings.Default.NOISE_TI = double.Parse(txt_NOISE_TI.Text); }
            catch (Exception) { }

            // COSMETIQUE
            dalsavan.Properties.Settings.Default.COSME_NOM = txt_Cosme_Nom.Text.Trim();
            // The cosmetic file and result names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.COSME_FICHIER = txt_Cosme_Fichier.Text.Trim();
            // COSME_RESULTAT is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.COSME_RESULTAT = txt_Cosme_Resultat.Text.Trim();

            // MAXIM
            dalsavan.Properties.Settings.Default.MaximIn = txtMaximIn.Text.Trim();
            // The output name for this group is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.MaximOut = txtMaximOut.Text.Trim();

            // txtMaximNombre feeds MaximNb as an integer.
            try
            { dalsavan.Properties.Settings.Default.MaximNb = int.Parse(txtMaximNombre.Text); }
            catch (Exception) { }

            // PRECESSION
            dalsavan.Properties.Settings.Default.Equinox = txtPrecAnnee.Text.Trim();

            //setup spectro
            dalsavan.Properties.Settings.Default.SpectroModel = comboModel.SelectedIndex;

            // The plot sizes are four independent integers. A fractional size is rejected and the
            // old size kept.
            try
            { dalsavan.Properties.Settings.Default.PlotTailleX = int.Parse(txtPlotTailleX.Text); }
            catch (Exception) { }

            // PlotTailleY is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.PlotTailleY = int.Parse(txtPlotTailleY.Text); }
            catch (Exception) { }

            // The second pair of plot sizes is stored separately from the first.
            try
            { dalsavan.Properties.Settings.Default.PlotTailleX2 = int.Parse(txtPlotTailleX2.Text); }
            catch (Exception) { }

            // PlotTailleY2 is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.PlotTailleY2 = int.Parse(txtPlotTailleY2.Text); }
            catch (Exception) { }

            // H2O
            dalsavan.Properties.Settings.Default.H2O_FWHM = frm_H2O.FWHM_MAX;
            // The H2O values are copied from frm_H2O without any try block. Unlike the dispersion
            // values, an exception from these reads would leave the handler before Save.
            dalsavan.Properties.Settings.Default.H2O_INTENSITY = frm_H2O.INTENSITE_MAX;
            // DECALAGE_STEP_MAX feeds H2O_STEP.
            dalsavan.Properties.Settings.Default.H2O_STEP = frm_H2O.DECALAGE_STEP_MAX;

            // eShel
            dalsavan.Properties.Settings.Default.ESHEL_ORDRE_START = frm_setup_eshel.ORDRE_START;
            // Everything from here to ESHEL_RON is copied directly from properties of the setup
            // object, with no parsing, trimming or try block, so each property must be readable
            // without error for Save to be reached.
            dalsavan.Properties.Settings.Default.ESHEL_ORDRE_END = frm_setup_eshel.ORDRE_END;
            // BINNING is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_BINNING = frm_setup_eshel.BINNING;
            // BOXSEARCH is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_BOXSEARCH = frm_setup_eshel.BOXSEARCH;
            // NBITERCALIB is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_NBITERCALIB = frm_setup_eshel.NBITERCALIB;
            // ORDREREF is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_ORDREREF = frm_setup_eshel.ORDREREF;
            // REFY is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_REFY = frm_setup_eshel.REFY;
            // REFWAVE is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_REFWAVE = frm_setup_eshel.REFWAVE;
            // REFWAVEX is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_REFWAVEX = frm_setup_eshel.REFWAVEX;
            // SEUIL is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_SEUIL = frm_setup_eshel.SEUIL;
            // ALPHA is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_ALPHA = frm_setup_eshel.ALPHA;
            // GAMMA is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_GAMMA = frm_setup_eshel.GAMMA;
            // NBTRAITS is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_NBTRAITS = frm_setup_eshel.NBTRAITS;
            // TAILLEX is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_TAILLEX = frm_setup_eshel.TAILLEX;
            // TAILLEY is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_TAILLEY = frm_setup_eshel.TAILLEY;
            // PIXEL is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_PIXEL = frm_setup_eshel.PIXEL;
            // FOCALE is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_FOCALE = frm_setup_eshel.FOCALE;
            // NUMERO_ORDRE is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_NUMERO_ORDRE = frm_setup_eshel.NUMERO_ORDRE;
            // LAMBDA0 is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_LAMBDA0 = frm_setup_eshel.LAMBDA0;
            // RECOVER is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_RECOVER = frm_setup_eshel.RECOVER;
            // DEF_LAMBDA_FILE is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_DEF_LAMBDA_FILE = frm_setup_eshel.DEF_LAMBDA_FILE;
            // The three wavelengths and their three orders are copied as separate pairs.
            dalsavan.Properties.Settings.Default.ESHEL_LAMBDA1 = frm_setup_eshel.LAMBDA1;
            // LAMBDA2 is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_LAMBDA2 = frm_setup_eshel.LAMBDA2;
            // LAMBDA3 is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_LAMBDA3 = frm_setup_eshel.LAMBDA3;
            // ORDRE1 is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_ORDRE1 = frm_setup_eshel.ORDRE1;
            // ORDRE2 is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_ORDRE2 = frm_setup_eshel.ORDRE2;
            // ORDRE3 is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_ORDRE3 = frm_setup_eshel.ORDRE3;
            // COSMIC_RAY is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_COSMIC_RAY = frm_setup_eshel.COSMIC_RAY;
            // RESOLUTION is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_RESOLUTION = frm_setup_eshel.RESOLUTION;
            // OPT_COEF is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_OPT_COEF = frm_setup_eshel.OPT_COEF;
            // GAIN is copied directly.
            dalsavan.Properties.Settings.Default.ESHEL_GAIN = frm_setup_eshel.GAIN;
            // RON is the last value taken from the setup object.
            dalsavan.Properties.Settings.Default.ESHEL_RON = frm_setup_eshel.RON;


            // From here on the values are read from controls on this form again, as trimmed
            // strings.
            dalsavan.Properties.Settings.Default.ESHEL_NOM = txtEshelNom.Text.Trim();
            // VHIRES_NOM is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.VHIRES_NOM = txtVHIRESNom.Text.Trim();
            // The CMED names are stored as trimmed strings.
            dalsavan.Properties.Settings.Default.CMED_input = txtCMEDInput.Text.Trim();
            // CMED_output is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.CMED_output = txtCMEDOutput.Text.Trim();
            // The offset box name starts with an upper-case T, TextCMEDOffset, unlike its
            // neighbours.
            dalsavan.Properties.Settings.Default.CMED_offset = TextCMEDOffset.Text.Trim();
            // CMED_dark is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.CMED_dark = txtCMEDDark.Text.Trim();

            // The CMED count is an integer.
            try
            { dalsavan.Properties.Settings.Default.CMED_number = int.Parse(txtCMEDNumber.Text); }
            catch (Exception) { }
            // txtCMEDGauss feeds CMED_sigma as a double.
            try
            { dalsavan.Properties.Settings.Default.CMED_sigma = double.Parse(txtCMEDGauss.Text); }
            catch (Exception) { }

            // CMED_reverse copies chkCMEDinversion.
            dalsavan.Properties.Settings.Default.CMED_reverse = chkCMEDinversion.Checked;

            // The first three radios map to 1, 2 and 3. Every other state, including none checked,
            // stores 4, so unlike quick_modele this setting is always overwritten.
            if (radioCMED1X1.Checked == true)
                dalsavan.Properties.Settings.Default.CMED_binning = 1;
            else if (radioCMED2X2.Checked == true)
                dalsavan.Properties.Settings.Default.CMED_binning = 2;
            else if (radioCMED3X3.Checked == true)
                dalsavan.Properties.Settings.Default.CMED_binning = 3;
            else
                dalsavan.Properties.Settings.Default.CMED_binning = 4;

            // The median size is 1 or 3 for the two named radios, and 5 otherwise, including when
            // nothing is checked.
            if (radioCMEDMedian1X1.Checked == true)
                dalsavan.Properties.Settings.Default.CMED_median = 1;
            else if (radioCMEDMedian3X3.Checked == true)
                dalsavan.Properties.Settings.Default.CMED_median = 3;
            else
                dalsavan.Properties.Settings.Default.CMED_median = 5;

            // CMED SUM2
            dalsavan.Properties.Settings.Default.CMED_SUM_input = txtCMED_SUM_input.Text.Trim();
            // The sum output name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.CMED_SUM_output = txtCMED_SUM_output.Text.Trim();

            // The sum count is an integer.
            try
            { dalsavan.Properties.Settings.Default.CMED_SUM_number = int.Parse(txtCMED_SUM_number.Text); }
            catch (Exception) { }

            // CMED MEDIAN2
            dalsavan.Properties.Settings.Default.CMED_MED_input = txtCMED_MED_input.Text.Trim();
            // The median output name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.CMED_MED_output = txtCMED_MED_output.Text.Trim();

            // The median size is 3 when the 3x3 radio is checked, and 5 in every other case.
            if (radioCMED_MED3X3.Checked == true)
                dalsavan.Properties.Settings.Default.CMED_MED_median = 3;
            else
                dalsavan.Properties.Settings.Default.CMED_MED_median = 5;

            // CMED BINNING 2
            dalsavan.Properties.Settings.Default.CMED_BIN_input = txtCMED_BIN_input.Text.Trim();
            // The binning output name is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.CMED_BIN_output = txtCMED_BIN_output.Text.Trim();

            // The binning factor is 2 or 3 for the two named radios, and 4 otherwise.
            if (radioCMED_BIN2X2.Checked == true)
                dalsavan.Properties.Settings.Default.CMED_BIN_binning = 2;
            else if (radioCMED_BIN3X3.Checked == true)
                dalsavan.Properties.Settings.Default.CMED_BIN_binning = 3;
            else
                dalsavan.Properties.Settings.Default.CMED_BIN_binning = 4;

            // setup common
            try
            { dalsavan.Properties.Settings.Default.SETUP_RON = double.Parse(txtSetupRON.Text); }
            catch (Exception) { }
            // The gain is a double, parsed independently of RON.
            try
            { dalsavan.Properties.Settings.Default.SETUP_Gain = double.Parse(txtSetupGain.Text); }
            catch (Exception) { }


            // The two frame counts are integers, parsed separately.
            try
            { dalsavan.Properties.Settings.Default.ESHEL_NOMBRE = int.Parse(txtEshelNombre.Text); }
            catch (Exception) { }
            // VHIRES_NOMBRE is parsed independently.
            try
            { dalsavan.Properties.Settings.Default.VHIRES_NOMBRE = int.Parse(txtVHIRESNombre.Text); }
            catch (Exception) { }

            // The frame names for the two sets alternate line by line. Each setting reads only its
            // own box.
            dalsavan.Properties.Settings.Default.ESHEL_OFFSET = txtEshelOffset.Text.Trim();
            // VHIRES_OFFSET is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.VHIRES_OFFSET = txtVHIRESOffset.Text.Trim();
            // ESHEL_DARK is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.ESHEL_DARK = txtEshelDark.Text.Trim();
            // VHIRES_DARK is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.VHIRES_DARK = txtVHIRESDark.Text.Trim();
            // txtEshelPRNU feeds ESHEL_FLAT, while the matching box of the other set feeds
            // VHIRES_PRNU.
            dalsavan.Properties.Settings.Default.ESHEL_FLAT = txtEshelPRNU.Text.Trim();
            // VHIRES_PRNU is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.VHIRES_PRNU = txtVHIRES_PRNU.Text.Trim();
            // ESHEL_TUNG is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.ESHEL_TUNG = txtEshelTUNG.Text.Trim();
            // VHIRES_TUNG is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.VHIRES_TUNG = txtVHIRESTung.Text.Trim();
            // ESHEL_LED has no counterpart in the other set.
            dalsavan.Properties.Settings.Default.ESHEL_LED = txtEshelLED.Text.Trim();
            // ESHEL_THAR is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.ESHEL_THAR = txtEshelTHAR.Text.Trim();
            // VHIRES_THAR is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.VHIRES_THAR = txtVHIRESThAr.Text.Trim();
            // ESHEL_OBJET is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.ESHEL_OBJET = txtEshelObjet.Text.Trim();
            // VHIRES_OBJET is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.VHIRES_OBJET = txtVHIRESObjet.Text.Trim();
            // ESHEL_REPONSE is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.ESHEL_REPONSE = txtEshelReponse.Text.Trim();
            // VHIRES_REPONSE is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.VHIRES_REPONSE = txtVHIRESReponse.Text.Trim();
            // ESHEL_COSMETIQUE is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.ESHEL_COSMETIQUE = txtEshelCosme.Text.Trim();
            // This box name starts with "text" rather than "txt".
            dalsavan.Properties.Settings.Default.VHIRES_COSMETIQUE = textVHIRESCosmetique.Text.Trim();
            // ESHEL_ATMOSPHERE is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.ESHEL_ATMOSPHERE = txtEshelAtmosphere.Text.Trim();

            // This AOD value is independent of the two other AOD settings.
            try
            { dalsavan.Properties.Settings.Default.ESHEL_AOD = double.Parse(txtEshelAOD.Text); }
            catch (Exception) { }

            // The temperature is a double with no range check.
            try
            { dalsavan.Properties.Settings.Default.ESHEL_TEMPERATURE = double.Parse(txtEshelTemperature.Text); }
            catch (Exception) { }

            // ESHEL_ATMO_AUTO comes from chkAtmoAuto, while ESHEL_AUTO_ORDER, on the next line, is
            // read from the setup object without a guard.
            dalsavan.Properties.Settings.Default.ESHEL_ATMO_AUTO = chkAtmoAuto.Checked;
            // AUTO_ORDRES is read from the setup object without a guard.
            dalsavan.Properties.Settings.Default.ESHEL_AUTO_ORDER = frm_setup_eshel.AUTO_ORDRES;
            // This setting is written as the constant false on every close. The check box named
            // for sigma clipping feeds ESHEL_SUMBEFORE on the next line instead.
            dalsavan.Properties.Settings.Default.ESHEL_SIGMACLIPPING = false;
            // ESHEL_SUMBEFORE takes its value from chkEshelSigmaClipping.
            dalsavan.Properties.Settings.Default.ESHEL_SUMBEFORE = chkEshelSigmaClipping.Checked;
            // ESHEL_COMPUTEORDERMERGING copies its check box directly.
            dalsavan.Properties.Settings.Default.ESHEL_COMPUTEORDERMERGING = chkEshelOrderMerging.Checked;
            // ESHEL_OPTBIN copies its check box directly.
            dalsavan.Properties.Settings.Default.ESHEL_OPTBIN = chkEshelOptBin.Checked;
            // ESHEL_MEDIANFILTER copies its check box directly.
            dalsavan.Properties.Settings.Default.ESHEL_MEDIANFILTER = chkEshelMedianFilter.Checked;
            // ESHEL_SMOOTHBLAZE copies its check box directly.
            dalsavan.Properties.Settings.Default.ESHEL_SMOOTHBLAZE = chkEshelSmoothBlaze.Checked;
            // ESHEL_COSMIQUE copies its check box directly.
            dalsavan.Properties.Settings.Default.ESHEL_COSMIQUE = chkEshelCosmique.Checked;
            // ESHEL_PERORDER copies its check box directly.
            dalsavan.Properties.Settings.Default.ESHEL_PERORDER = chkEshelPerOrder.Checked;
            // ESHEL_FLAG_LED copies its check box directly.
            dalsavan.Properties.Settings.Default.ESHEL_FLAG_LED = chkEshelLED.Checked;

            // The two shift values are doubles parsed separately.
            try
            { dalsavan.Properties.Settings.Default.ESHEL_DECALAGE = double.Parse(txtEshelDecalage.Text); }
            catch (Exception) { }
            // VHIRES_DECALAGE is parsed independently of ESHEL_DECALAGE.
            try
            { dalsavan.Properties.Settings.Default.VHIRES_DECALAGE = double.Parse(textVHIRESDecalage.Text); }
            catch (Exception) { }

            // The reference position X is a double, so fractional pixels are kept.
            try
            { dalsavan.Properties.Settings.Default.VHIRES_XPOS = double.Parse(txtVHIRESRefX.Text); }
            catch (Exception) { }
            // The reference position Y is a double.
            try
            { dalsavan.Properties.Settings.Default.VHIRES_YPOS = double.Parse(txtVHIRESRefY.Text); }
            catch (Exception) { }
            // VHIRES_RV is a double.
            try
            { dalsavan.Properties.Settings.Default.VHIRES_RV = double.Parse(txtVHIRES_RV.Text); }
            catch (Exception) { }
            // The pixel size is a double.
            try
            { dalsavan.Properties.Settings.Default.VHIRESpixel_size = double.Parse(txtVHIRESpixel.Text); }
            catch (Exception) { }
            // The reference wavelength is a double.
            try
            { dalsavan.Properties.Settings.Default.VHIRESlambda_ref = double.Parse(textVHIRESrefLambda.Text); }
            catch (Exception) { }
            // The binning here is an integer, unlike the doubles around it.
            try
            { dalsavan.Properties.Settings.Default.VHIRESbinning = int.Parse(txtVHIRESbinning.Text); }
            catch (Exception) { }

            // The median mode is 0 or 1 for the first two radios, and 2 otherwise.
            if (radioVHIRESmedian1.Checked == true)
                dalsavan.Properties.Settings.Default.VHIRESmedian_mode = 0;
            else if (radioVHIRESmedian2.Checked == true)
                dalsavan.Properties.Settings.Default.VHIRESmedian_mode = 1;
            else
                dalsavan.Properties.Settings.Default.VHIRESmedian_mode = 2;

            // ESHEL_AUTONOM is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.ESHEL_AUTONOM = txtEshelGenAuto.Text.Trim();
            
            // Value is cast to int, which truncates any fractional part toward zero. The try block
            // catches anything thrown while reading or converting it.
            try
            { dalsavan.Properties.Settings.Default.ESHEL_AUTONBTUNG = (int)numEshelNbTung.Value; }
            catch (Exception) { }
            // ESHEL_AUTONBLED is converted the same way.
            try
            { dalsavan.Properties.Settings.Default.ESHEL_AUTONBLED = (int)numEshelNbLed.Value; }
            catch (Exception) { }
            // ESHEL_AUTONBTHAR is converted the same way.
            try
            { dalsavan.Properties.Settings.Default.ESHEL_AUTONBTHAR = (int)numEshelNbThar.Value; }
            catch (Exception) { }
            
            // ESHEL_BATCHNOM is stored as a trimmed string.
            dalsavan.Properties.Settings.Default.ESHEL_BATCHNOM = txtEshelBatchNom.Text.Trim();

            // The shift is a double.
            try
            { dalsavan.Properties.Settings.Default.ESHEL_SHIFT = double.Parse(txtEshelShift.Text); }
            catch (Exception) { }

            // Save persists every user setting assigned above in one call, whether a value was
            // freshly parsed or left at its loaded value. It must stay last so that nothing set
            // after it is lost. Any exception from it is not caught in this handler.
            dalsavan.Properties.Settings.Default.Save();
        }
    }
}
