/*
 * Bolds every occurrence of a fixed list of database table names in each line of the log viewer.
 * ColorizeLine searches the line's text for each name in turn and hands every match range to
 * ColorizePartWithTableName, which switches that run's typeface to semibold.
 */
namespace Valvaria.Merger.App.Features.LogViewer
{
    using ICSharpCode.AvalonEdit.Document;
    using ICSharpCode.AvalonEdit.Rendering;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    internal class ColorizeDatabaseTables : DocumentColorizingTransformer
    {
        /// <summary>
        /// Split on commas and trimmed, so the line breaks and indentation inside the verbatim
        /// string don't become part of the names.
        /// </summary>
        private string[] _tableNames =
            @"DOCU,DOCUX,GEOAREA,GEOAREAASSET,GEOOBJ,GEOOBJX,JOB,JOBGPX,JOBHIST,JOBINVCOST,JOBINVOICE,JOBINVPOS,JOBOBJX,JOBPOS,JOBPOSATTR,JOBPOSCOST,JOBPOSEXT,JOBPOSMM,
            JOBPOSSTAT,JOBPROX,JOBPX,JOBREPCOST,JOBREPORT,JOBREPPOS,JOBREPSTAT,JOBVAR,LOCATION,NODATTR,NODBLDG,NODE,NODENTRY,NODHIST,NODINSP,NODMES,NODMP,NODOBS,NODOBSMM,NODPART,
            NODPX,NODREP,NODSOC,NODSTAT,POINT,PROJECT,PROJECTPX,PROJHIST,SECATTR,SECHIST,SECINSP,SECMES,SECMP,SECOBS,SECOBSMM,SECPX,SECREP,SECSOC,SECSTAT,SECTION,TAPX,TECHASST,USRCLASS,
            USRCOL,USRCOLCOND,USRCOLEXT,USRLIST,USRLOG,USRSYMBOL,USRTPL,USRTRASH,USRVAR,USRVER,
            
            CONTACT,COSTPOS,DIRECTORY,EQINTX,EQOPX,EQSENS,EQSPSX,EQUIPMENT,INTERFACE,METACLASS,METACOL,METAIDX,METALOG,METAOBJ,METATRASH,METAVER,METHODGROUP,MGMGX,
            MGSMX,OPERATOR,PACKER,PARTHIST,PARTICIPANT,PITSTD,PROPERTY,PROPX,REATX,REHABATTR,REHABILITATION,SINGLEMETHOD,SMCPX,SMDGX,TAX,TOFP,WGEQX,
            WGOPX,WGWPX,WORKGROUP,WORKPROC".Split(',').ToList().Select(x => x.Trim()).ToArray();

        protected override void ColorizeLine(DocumentLine line)
        {
            var lineStartOffset = line.Offset;

            var text = CurrentContext.Document.GetText(line);
            foreach (var variable in _tableNames)
            {
                var indexOfVariableFrogment = 0;
                int result;

                // This is a case-sensitive substring search, not a whole-word match, so JOB also
                // marks the first three letters of JOBHIST, and both ranges get the same semibold
                // weight. Resuming after the end of each match finds every non-overlapping
                // occurrence of one name.
                while ((result = text.IndexOf(variable, indexOfVariableFrogment)) != -1)
                {
                    indexOfVariableFrogment = result + variable.Length;
                    ChangeLinePart(lineStartOffset + result,
                        lineStartOffset + indexOfVariableFrogment,
                        ColorizePartWithTableName);
                }
            }
        }

        private void ColorizePartWithTableName(VisualLineElement element)
        {
            var elementRunProperties = element.TextRunProperties;
            var typeface = elementRunProperties.Typeface;
            // Keeps the family, style and stretch of the current run and replaces only the weight.
            elementRunProperties.SetTypeface(new Typeface(typeface.FontFamily, typeface.Style,
                FontWeights.SemiBold,
                typeface.Stretch));
        }
    }
}
