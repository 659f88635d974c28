# std2y.gnu: plots a two-column spectrum into a PNG with a second y scale on the right axis.
# Stand-in for the script the program expects in its gnuplot folder (see binary/pgnuplot.exe).
# call 'std2y.gnu' 'data file' 'title' 'x1:x2' 'y1:y2' 'y3:y4' 'width, height' 'name.png'
set terminal png size @ARG6
set output ARG7
set title ARG2
set xrange [@ARG3]
set yrange [@ARG4]
set y2range [@ARG5]
set ytics nomirror
set y2tics
plot ARG1 using 1:2 with lines notitle
set output
